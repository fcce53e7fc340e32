namespace ZalmeNix.Bec
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using ZalmeNix.Data;
	using ZalmeNix.Utils;

	/// <summary>
	/// Użytkownik pulpitu
	/// </summary>
	public class User	{
		/// <summary>ID w bazie</summary>
		public int ID { get; set; }
		/// <summary>E-mail będący loginem</summary>
		public string email { get; set; }
		/// <summary>Prywatny e-mail</summary>
		public string prywatnyemail { get; set; }
		/// <summary>Nazwisko</summary>
		public string nazwisko { get; set; }
		/// <summary>Hasło</summary>
		public string haslo { get; set; }
		/// <summary>Płeć: 'm' albo 'k'</summary>
		public char plec;
		/// <summary>Data ostatniego logowania</summary>
		public DateTime datalogowania;
		/// <summary>ID roli</summary>
		public int IDrola;
		/// <summary>Rola, gdy wczytana</summary>
		public Rola rola;

		/// <summary>
		/// Rzuca ArgumentException z nazwą pierwszego pola, którego nie można użyć
		/// </summary>
		public void SelfCheck() {
			if (ID < 1) throw new ArgumentException("ID");
			if (email == null) throw new ArgumentException("email");
			if (prywatnyemail == null) throw new ArgumentException("prywatnyemail");
			if (nazwisko == null) throw new ArgumentException("nazwisko");
			if (haslo == null) throw new ArgumentException("haslo");
			if (IDrola < 1) throw new ArgumentException("IDrola");
		}

		/// <summary>
		/// Reguły encji: null gdy spełnione, inaczej opis problemu
		/// </summary>
		public string Validate() {
			if (!Validation.IsValidEmail(email)) return "Zły e-mail: "+email;
			if (!Validation.IsValidEmail(prywatnyemail)) return "Zły prywatny e-mail: "+prywatnyemail;
			if (nazwisko.Length < 3 || nazwisko.Length > 120) return "Nazwisko musi mieć od 3 do 120 znaków";
			if (haslo.Length < 2 || haslo.Length > 15) return "Hasło musi mieć od 2 do 15 znaków";
			if (plec != 'm' && plec != 'k') return "Płeć musi być 'm' albo 'k'";
			return null;
		}
	}

	/// <summary>
	/// Rola użytkownika
	/// </summary>
	public class Rola	{
		/// <summary>ID w bazie</summary>
		public int ID { get; set; }
		/// <summary>Nazwa</summary>
		public string nazwa { get; set; }
	}

	/// <summary>
	/// Sala
	/// </summary>
	public class Sala	{
		/// <summary>ID w bazie</summary>
		public int ID { get; set; }
		/// <summary>Numer sali</summary>
		public int numer { get; set; }

		/// <summary>
		/// Reguły encji: null gdy spełnione, inaczej opis problemu
		/// </summary>
		public string Validate() {
			return (numer < 1)?"Numer sali musi być dodatni":null;
		}
	}

	/// <summary>
	/// Grupa z salą i prowadzącym
	/// </summary>
	public class Grupa	{
		/// <summary>ID w bazie</summary>
		public int ID { get; set; }
		/// <summary>Nazwa</summary>
		public string nazwa { get; set; }
		/// <summary>ID sali</summary>
		public int IDsala;
		/// <summary>ID prowadzącego</summary>
		public int IDprowadzacy;
		/// <summary>Sala</summary>
		public Sala sala;
		/// <summary>Prowadzący</summary>
		public User prowadzacy;

		/// <summary>
		/// Rzuca ArgumentException z nazwą pierwszego pola, którego nie można użyć
		/// </summary>
		public void SelfCheck() {
			if (ID < 1) throw new ArgumentException("ID");
			if (nazwa == null) throw new ArgumentException("nazwa");
			if (IDsala < 1) throw new ArgumentException("IDsala");
			if (IDprowadzacy < 1) throw new ArgumentException("IDprowadzacy");
		}

		/// <summary>
		/// Reguły encji: null gdy spełnione, inaczej opis problemu
		/// </summary>
		public string Validate() {
			return (nazwa.Length < 2 || nazwa.Length > 50)?"Nazwa grupy musi mieć od 2 do 50 znaków":null;
		}
	}

	/// <summary>
	/// Tworzy encje
	/// </summary>
	public class EntityFactory	{
		/// <summary>Nowy użytkownik</summary>
		public static User CreateUser(string email, string prywatnyemail, string nazwisko, string haslo, char plec) {
			User u=new User();
			u.email=email;
			u.prywatnyemail=prywatnyemail;
			u.nazwisko=nazwisko;
			u.haslo=haslo;
			u.plec=plec;
			return u;
		}
	}

	/// <summary>
	/// Logika: odczyt i zapis encji w bazie
	/// </summary>
	public class Logic	{
		const string UserSelect="SELECT ID, email, prywatnyemail, nazwisko, haslo, plec, datalogowania, IDrola FROM Uzytkownicy";

		private static IDataParameter P(string nazwa, object wartosc) {
			return DBHelper.factory.CreateParameter(nazwa,wartosc,null);
		}

		private static DataRowCollection Select(string sql, params IDataParameter[] parametry) {
			return DBHelper.ExecuteSelectDS(sql,parametry).Tables[0].Rows;
		}

		/// <summary>
		/// Encje z wierszy albo null, gdy wierszy brak
		/// </summary>
		private static T[] Tablica<T>(DataRowCollection rows, Converter<DataRow,T> nowy) {
			if (rows.Count == 0) return null;
			T[] wynik=new T[rows.Count];
			for (int k=0; k<rows.Count; k++) wynik[k]=nowy(rows[k]);
			return wynik;
		}

		private static User NowyUser(DataRow R) {
			User u=EntityFactory.CreateUser((string)R["email"],(string)R["prywatnyemail"],
				(string)R["nazwisko"],(string)R["haslo"],R["plec"].ToString()[0]);
			u.ID=Convert.ToInt32(R["ID"]);
			u.datalogowania=(DateTime)R["datalogowania"];
			u.IDrola=Convert.ToInt32(R["IDrola"]);
			return u;
		}

		private static User PierwszyUser(DataRowCollection rows, bool zRola) {
			if (rows.Count == 0) return null;
			User u=NowyUser(rows[0]);
			if (zRola) u.rola=GetRola(u.IDrola);
			return u;
		}

		/// <summary>Użytkownik o ID albo null</summary>
		public static User GetUser(int ID, bool zRola) {
			return PierwszyUser(Select(UserSelect+" WHERE ID=@ID",P("@ID",ID)),zRola);
		}

		/// <summary>Użytkownik o e-mailu (loginie) albo null</summary>
		public static User GetUser(string email, bool zRola) {
			return PierwszyUser(Select(UserSelect+" WHERE email=@email",P("@email",email)),zRola);
		}

		/// <summary>Użytkownicy roli albo null, gdy ich brak</summary>
		public static User[] GetUsers(int IDrola) {
			return Tablica(Select(UserSelect+" WHERE IDrola=@IDrola",P("@IDrola",IDrola)),NowyUser);
		}

		/// <summary>Rola o ID albo null</summary>
		public static Rola GetRola(int ID) {
			DataRowCollection rows=Select("SELECT ID, nazwa FROM Role WHERE ID=@ID",P("@ID",ID));
			return (rows.Count == 0)?null:NowaRola(rows[0]);
		}

		private static Rola NowaRola(DataRow R) {
			Rola r=new Rola();
			r.ID=Convert.ToInt32(R["ID"]);
			r.nazwa=(string)R["nazwa"];
			return r;
		}

		/// <summary>Wszystkie role albo null, gdy ich brak</summary>
		public static Rola[] GetRole() {
			return Tablica(Select("SELECT ID, nazwa FROM Role"),NowaRola);
		}

		/// <summary>ID roli prowadzących, 0 gdy jej brak</summary>
		public static int GetRolaProwadzacy() {
			DataRowCollection rows=Select("SELECT ID FROM Role WHERE prowadzacy=@prowadzacy",P("@prowadzacy",true));
			return (rows.Count == 0)?0:Convert.ToInt32(rows[0]["ID"]);
		}

		/// <summary>Wszystkie sale albo null, gdy ich brak</summary>
		public static Sala[] GetSale() {
			return Tablica(Select("SELECT ID, numer FROM Sale"),R => {
				Sala s=new Sala();
				s.ID=Convert.ToInt32(R["ID"]);
				s.numer=Convert.ToInt32(R["numer"]);
				return s;
			});
		}

		/// <summary>Wszystkie grupy albo null, gdy ich brak</summary>
		public static Grupa[] GetGrupy() {
			return Tablica(Select("SELECT ID, nazwa, IDsala, IDprowadzacy FROM Grupy"),R => {
				Grupa g=new Grupa();
				g.ID=Convert.ToInt32(R["ID"]);
				g.nazwa=(string)R["nazwa"];
				g.IDsala=Convert.ToInt32(R["IDsala"]);
				g.IDprowadzacy=Convert.ToInt32(R["IDprowadzacy"]);
				return g;
			});
		}

		private static IDataParameter[] UserParametry(User u) {
			return new IDataParameter[]{P("@ID",u.ID),P("@email",u.email),P("@prywatnyemail",u.prywatnyemail),
				P("@nazwisko",u.nazwisko),P("@haslo",u.haslo),P("@plec",u.plec.ToString()),
				P("@datalogowania",u.datalogowania),P("@IDrola",u.IDrola)};
		}

		/// <summary>Zapisuje użytkownika; liczba zmienionych wierszy</summary>
		public static int SaveUser(User u) {
			return Convert.ToInt32(DBHelper.Execute("UPDATE Uzytkownicy SET email=@email, prywatnyemail=@prywatnyemail, "+
				"nazwisko=@nazwisko, haslo=@haslo, plec=@plec, datalogowania=@datalogowania, IDrola=@IDrola WHERE ID=@ID",
				UserParametry(u)));
		}

		/// <summary>Zapisuje salę i prowadzącego grupy; liczba zmienionych wierszy</summary>
		public static int SaveGrupa(Grupa g) {
			return Convert.ToInt32(DBHelper.Execute("UPDATE Grupy SET IDsala=@IDsala, IDprowadzacy=@IDprowadzacy WHERE ID=@ID",
				P("@IDsala",g.IDsala),P("@IDprowadzacy",g.IDprowadzacy),P("@ID",g.ID)));
		}

		/// <summary>
		/// Dodaje użytkownika i zwraca ID nadane przez serwer; odmowa serwera to ApplicationException
		/// </summary>
		public static int AddUser(User u) {
			try {
				return Convert.ToInt32(DBHelper.Execute("INSERT INTO Uzytkownicy (email, prywatnyemail, nazwisko, haslo, plec, "+
					"datalogowania, IDrola) VALUES (@email, @prywatnyemail, @nazwisko, @haslo, @plec, @datalogowania, @IDrola); "+
					"SELECT SCOPE_IDENTITY()",UserParametry(u)));
			}
			catch (SqlException ex) {
				throw new ApplicationException(ex.Message,ex);
			}
		}
	}
}
