// Stand-in for Microsoft SQL Server, which cannot be had here; not the real server.
// It speaks TDS 7.4 on 127.0.0.1 the way System.Data.SqlClient does (PRELOGIN without encryption,
// LOGIN7 checked against the one login of its settings, SQL batches, RPC sp_executesql, attention)
// and hands the SQL to SQLite through Mono.Data.Sqlite, rewriting only the few T-SQL forms that the
// schema in sql/ and the program use. Security, catalogs and procedures of SQL Server are not rebuilt.
namespace SqlServer
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Configuration;
	using System.Globalization;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Zastępczy SQL Server: TDS na 127.0.0.1, polecenia wykonuje SQLite
	/// </summary>
	public class Serwer	{
		private readonly string plikBazy, login, haslo;
		private TcpListener listener;

		/// <summary>
		/// Serwer na pliku bazy SQLite, z jednym loginem
		/// </summary>
		public Serwer(string plikBazy, string login, string haslo) {
			this.plikBazy=plikBazy;
			this.login=login;
			this.haslo=haslo;
		}

		/// <summary>
		/// Start z ustawień; argument to skrypt schematu, wykonywany, gdy pliku bazy jeszcze nie ma
		/// </summary>
		public static void Main(string[] args) {
			NameValueCollection s=ConfigurationManager.AppSettings;
			Serwer serwer=new Serwer(s["baza"],s["login"],s["haslo"]);
			if (args.Length > 0 && !File.Exists(s["baza"])) serwer.UtworzBaze(File.ReadAllText(args[0]));
			Console.WriteLine("SQL Server (zastępczy) na 127.0.0.1,"+serwer.Start(int.Parse(s["port"])));
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Wykonuje skrypt T-SQL podzielony na partie przez GO
		/// </summary>
		public void UtworzBaze(string skrypt) {
			using (SqliteConnection db=Otworz())
				foreach (string partia in Regex.Split(skrypt,@"^\s*GO\s*$",RegexOptions.Multiline|RegexOptions.IgnoreCase))
					foreach (string polecenie in Podziel(Przepisz(partia)))
						new SqliteCommand(polecenie,db).ExecuteNonQuery();
		}

		/// <summary>
		/// Nasłuchuje na 127.0.0.1 (port 0: wolny); zwraca port
		/// </summary>
		public int Start(int port) {
			listener=new TcpListener(IPAddress.Loopback,port);
			listener.Start();
			Thread t=new Thread(Przyjmuj);
			t.IsBackground=true;
			t.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		/// <summary>
		/// Przestaje przyjmować połączenia
		/// </summary>
		public void Stop() {
			listener.Stop();
		}

		private SqliteConnection Otworz() {
			SqliteConnection db=new SqliteConnection("Data Source="+plikBazy);
			db.Open();
			new SqliteCommand("PRAGMA foreign_keys=ON",db).ExecuteNonQuery();
			return db;
		}

		private void Przyjmuj() {
			try {
				while (true) {
					TcpClient klient=listener.AcceptTcpClient();
					Thread t=new Thread(() => Obsluz(klient));
					t.IsBackground=true;
					t.Start();
				}
			}
			catch (SocketException) {}
			catch (ObjectDisposedException) {}
		}

		/// <summary>
		/// Obsługuje jedno połączenie: wiadomość klienta, odpowiedź, aż do rozłączenia
		/// </summary>
		private void Obsluz(TcpClient klient) {
			try {
				using (klient)
				using (SqliteConnection db=Otworz()) {
					Stream s=klient.GetStream();
					byte typ;
					byte[] dane;
					bool zalogowany=false;
					while ((dane=Czytaj(s,out typ)) != null) {
						Tokeny o=new Tokeny();
						if (typ == 18) o.Write(new byte[]{0,0,21,0,6, 1,0,27,0,1, 2,0,28,0,1, 4,0,29,0,1, 0xFF,
							11,0,0x0B,0xB8,0,0, 2, 0, 0});
						else if (typ == 16) zalogowany=o.Login(dane,login,haslo);
						else if (typ == 6) o.Done(0x20,0,0);
						else if (zalogowany && typ == 1) {
							int start=BitConverter.ToInt32(dane,0);
							Wykonaj(db,o,Encoding.Unicode.GetString(dane,start,dane.Length-start),new List<SqliteParameter>());
						}
						else if (zalogowany && typ == 3) Rpc(db,o,dane);
						Wyslij(s,o.ToArray());
						if (!zalogowany && typ == 16) return;
					}
				}
			}
			catch (IOException) {}
		}

		private static byte[] Czytaj(Stream s, out byte typ) {
			MemoryStream wynik=new MemoryStream();
			byte[] nag=new byte[8];
			do {
				typ=0;
				if (!CzytajDokladnie(s,nag)) return null;
				typ=nag[0];
				byte[] czesc=new byte[(nag[2]<<8|nag[3])-8];
				if (!CzytajDokladnie(s,czesc)) return null;
				wynik.Write(czesc,0,czesc.Length);
			}
			while ((nag[1] & 1) == 0);
			return wynik.ToArray();
		}

		private static bool CzytajDokladnie(Stream s, byte[] b) {
			for (int k=0,n; k<b.Length; k+=n)
				if ((n=s.Read(b,k,b.Length-k)) <= 0) return false;
			return true;
		}

		/// <summary>
		/// Wysyła odpowiedź w pakietach po 4096 bajtów
		/// </summary>
		private static void Wyslij(Stream s, byte[] dane) {
			int k=0;
			for (byte id=1; ; id++) {
				int n=Math.Min(4088,dane.Length-k);
				byte[] p=new byte[n+8];
				p[0]=4;
				p[1]=(byte)((k+n == dane.Length)?1:0);
				p[2]=(byte)((n+8)>>8);
				p[3]=(byte)(n+8);
				p[6]=id;
				Array.Copy(dane,k,p,8,n);
				s.Write(p,0,p.Length);
				if ((k+=n) == dane.Length) return;
			}
		}

		/// <summary>
		/// RPC sp_executesql: @stmt, @params, potem parametry polecenia
		/// </summary>
		private void Rpc(SqliteConnection db, Tokeny o, byte[] dane) {
			BinaryReader r=new BinaryReader(new MemoryStream(dane),Encoding.Unicode);
			string sql="", blad=null;
			List<SqliteParameter> parametry=new List<SqliteParameter>();
			try {
				r.BaseStream.Position=r.ReadInt32();
				ushort dl=r.ReadUInt16();
				string proc=(dl == 0xFFFF)?r.ReadUInt16().ToString():Encoding.Unicode.GetString(r.ReadBytes(dl*2));
				// This stub runs only sp_executesql and answers any other procedure name with an
				// error message, whereas SQL Server also runs other system and user stored
				// procedures.
				if (proc != "10" && string.Compare(proc,"sp_executesql",true) != 0)
					throw new NotSupportedException("Could not find stored procedure '"+proc+"'.");
				r.ReadUInt16();
				for (int k=0; r.BaseStream.Position < dane.Length; k++) {
					string nazwa=Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte()*2));
					r.ReadByte();
					object wartosc=Wartosc(r);
					if (k == 0) sql=(string)wartosc;
					else if (k > 1) parametry.Add(new SqliteParameter(nazwa,wartosc));
				}
			}
			catch (Exception ex) {
				blad=ex.Message;
			}
			if (blad == null) Wykonaj(db,o,sql,parametry);
			else {
				o.Komunikat(0xAA,50000,16,blad);
				o.Done(2,0,0);
			}
		}

		/// <summary>
		/// Wartość parametru RPC według jego typu TDS
		/// </summary>
		private static object Wartosc(BinaryReader r) {
			byte typ=r.ReadByte();
			if (typ == 0xE7 || typ == 0xEF) {
				r.ReadBytes(7);
				ushort n=r.ReadUInt16();
				return (n == 0xFFFF)?(object)DBNull.Value:Encoding.Unicode.GetString(r.ReadBytes(n));
			}
			if (typ != 0x26 && typ != 0x68 && typ != 0x6D && typ != 0x6F)
				throw new NotSupportedException("Nieobsługiwany typ parametru 0x"+typ.ToString("X2"));
			r.ReadByte();
			byte[] b=r.ReadBytes(r.ReadByte());
			if (b.Length == 0) return DBNull.Value;
			if (typ == 0x68) return b[0] != 0;
			if (typ == 0x6D) return (b.Length == 4)?BitConverter.ToSingle(b,0):BitConverter.ToDouble(b,0);
			if (typ == 0x6F) return new DateTime(1900,1,1).AddDays(BitConverter.ToInt32(b,0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b,4)*10/3.0));
			return (b.Length == 1)?b[0]:(b.Length == 2)?BitConverter.ToInt16(b,0):(b.Length == 4)?BitConverter.ToInt32(b,0):BitConverter.ToInt64(b,0);
		}

		/// <summary>
		/// Wykonuje polecenia partii po kolei; pierwszy błąd kończy partię
		/// </summary>
		private static void Wykonaj(SqliteConnection db, Tokeny o, string sql, List<SqliteParameter> parametry) {
			ushort status=0;
			try {
				foreach (string polecenie in Podziel(Przepisz(sql))) {
					Match print=Regex.Match(polecenie,@"^PRINT\s+(.*)$",RegexOptions.IgnoreCase|RegexOptions.Singleline);
					SqliteCommand cmd=new SqliteCommand(print.Success?"SELECT "+print.Groups[1].Value:polecenie,db);
					foreach (SqliteParameter p in parametry) cmd.Parameters.Add(p.Clone());
					using (SqliteDataReader r=cmd.ExecuteReader()) {
						Tokeny t=new Tokeny();
						if (print.Success) {
							r.Read();
							t.Komunikat(0xAB,0,0,Convert.ToString(r.GetValue(0),CultureInfo.InvariantCulture));
						}
						else if (r.FieldCount > 0) t.Done(0x11,0xC1,t.Wynik(r));
						else {
							r.Close();
							t.Done((ushort)(r.RecordsAffected < 0?1:0x11),0,Math.Max(r.RecordsAffected,0));
						}
						o.Write(t.ToArray());
					}
				}
			}
			catch (Exception ex) {
				// This stub sends back every failure with error number 50000, class 16 and the
				// exception's own text, unlike SQL Server, which sends each error with its own
				// number and severity.
				o.Komunikat(0xAA,50000,16,ex.Message);
				status=2;
			}
			o.Done(status,0,0);
		}

		/// <summary>
		/// Formy T-SQL, które SQLite zapisuje inaczej: kolumna identity i nowe ID
		/// </summary>
		private static string Przepisz(string sql) {
			sql=Regex.Replace(sql,@"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY","INTEGER PRIMARY KEY AUTOINCREMENT",RegexOptions.IgnoreCase);
			return Regex.Replace(sql,@"\bSCOPE_IDENTITY\s*\(\s*\)","last_insert_rowid()",RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Dzieli tekst na polecenia po średnikach poza napisami, bez komentarzy
		/// </summary>
		private static List<string> Podziel(string sql) {
			List<string> wynik=new List<string>();
			StringBuilder sb=new StringBuilder();
			char cudzyslow='\0';
			for (int k=0; k<=sql.Length; k++) {
				char c=(k < sql.Length)?sql[k]:';';
				if (cudzyslow != '\0') {
					if (c == cudzyslow) cudzyslow='\0';
				}
				else if (c == '\'' || c == '"') cudzyslow=c;
				else if (c == '[') cudzyslow=']';
				else if (c == '-' && k+1 < sql.Length && sql[k+1] == '-') {
					while (k < sql.Length && sql[k] != '\n') k++;
					c='\n';
				}
				else if (c == '/' && k+1 < sql.Length && sql[k+1] == '*') {
					k=sql.IndexOf("*/",k+2);
					if (k < 0) k=sql.Length;
					else k++;
					c=' ';
				}
				else if (c == ';') {
					if (sb.ToString().Trim().Length > 0) wynik.Add(sb.ToString().Trim());
					sb.Length=0;
					continue;
				}
				sb.Append(c);
			}
			return wynik;
		}
	}

	/// <summary>
	/// Strumień tokenów TDS odpowiedzi
	/// </summary>
	internal class Tokeny : BinaryWriter	{
		private static readonly byte[] kolacja={0x09,0x04,0xD0,0x00,0x34};

		public Tokeny() : base(new MemoryStream(),Encoding.Unicode) {}

		public byte[] ToArray() {
			return ((MemoryStream)BaseStream).ToArray();
		}

		private void BVarchar(string s) {
			Write((byte)s.Length);
			Write(Encoding.Unicode.GetBytes(s));
		}

		/// <summary>
		/// Token z długością (ushort) przed treścią
		/// </summary>
		private void ZDlugoscia(byte token, Tokeny tresc) {
			byte[] b=tresc.ToArray();
			Write(token);
			Write((ushort)b.Length);
			Write(b);
		}

		public void Done(ushort status, ushort polecenie, long wiersze) {
			Write((byte)0xFD);
			Write(status);
			Write(polecenie);
			Write(wiersze);
		}

		/// <summary>
		/// ERROR (0xAA) albo INFO (0xAB)
		/// </summary>
		public void Komunikat(byte token, int numer, byte klasa, string tekst) {
			Tokeny t=new Tokeny();
			t.Write(numer);
			t.Write((byte)1);
			t.Write(klasa);
			t.Write((ushort)tekst.Length);
			t.Write(Encoding.Unicode.GetBytes(tekst));
			t.BVarchar("127.0.0.1");
			t.BVarchar("");
			t.Write(1);
			ZDlugoscia(token,t);
		}

		private void EnvChange(byte typ, byte[] nowa) {
			Tokeny t=new Tokeny();
			t.Write(typ);
			t.Write(nowa);
			t.Write((byte)0);
			ZDlugoscia(0xE3,t);
		}

		/// <summary>
		/// LOGIN7: sprawdza login i hasło (kodowane przez TDS: XOR 0xA5 i zamiana półbajtów)
		/// </summary>
		public bool Login(byte[] d, string login, string haslo) {
			string uzytkownik=Pole(d,40,false), podane=Pole(d,44,true), baza=Pole(d,68,false);
			if (string.Compare(uzytkownik,login,true) != 0 || podane != haslo) {
				Komunikat(0xAA,18456,14,"Login failed for user '"+uzytkownik+"'.");
				Done(2,0,0);
				return false;
			}
			Tokeny t=new Tokeny();
			t.BVarchar(baza);
			EnvChange(1,t.ToArray());
			EnvChange(7,new byte[]{5,0x09,0x04,0xD0,0x00,0x34});
			t=new Tokeny();
			t.BVarchar("4096");
			EnvChange(4,t.ToArray());
			t=new Tokeny();
			t.Write(new byte[]{1,0x74,0,0,4});
			t.BVarchar("Microsoft SQL Server");
			t.Write(new byte[]{11,0,0x0B,0xB8});
			ZDlugoscia(0xAD,t);
			Done(0,0,0);
			return true;
		}

		private static string Pole(byte[] d, int poz, bool haslo) {
			byte[] b=new byte[2*BitConverter.ToUInt16(d,poz+2)];
			Array.Copy(d,BitConverter.ToUInt16(d,poz),b,0,b.Length);
			if (haslo)
				for (int k=0; k<b.Length; k++) {
					int x=b[k]^0xA5;
					b[k]=(byte)((x<<4|x>>4)&0xFF);
				}
			return Encoding.Unicode.GetString(b);
		}

		/// <summary>
		/// COLMETADATA i wiersze wyniku; typy kolumn z wartości, a gdy same NULL, z typu deklarowanego
		/// </summary>
		public long Wynik(SqliteDataReader r) {
			int n=r.FieldCount;
			string[] deklarowane=new string[n];
			for (int i=0; i<n; i++) deklarowane[i]=(r.GetDataTypeName(i) ?? "").ToLowerInvariant();
			List<object[]> wiersze=new List<object[]>();
			while (r.Read()) {
				object[] w=new object[n];
				r.GetValues(w);
				wiersze.Add(w);
			}
			byte[] typy=new byte[n], dlugosci=new byte[n];
			Write((byte)0x81);
			Write((ushort)n);
			for (int i=0; i<n; i++) {
				// Here a column's type comes from its first non-null value, or from the declared
				// type name when the column holds only nulls, so this stub can describe one column
				// differently in two results, whereas SQL Server describes a column by its
				// declared type.
				Type t=null;
				foreach (object[] w in wiersze)
					if (!(w[i] is DBNull)) {
						t=w[i].GetType();
						break;
					}
				string d=deklarowane[i];
				if (t == null)
					t=d.Contains("bit")?typeof(bool):d.Contains("int")?typeof(int):d.Contains("date")?typeof(DateTime):
						(d.Contains("float") || d.Contains("real"))?typeof(double):typeof(string);
				typy[i]=(t == typeof(bool))?(byte)0x68:(t == typeof(double) || t == typeof(float) || t == typeof(decimal))?(byte)0x6D:
					(t == typeof(DateTime))?(byte)0x6F:(t == typeof(string) || t == typeof(byte[]))?(byte)0xE7:(byte)0x26;
				dlugosci[i]=(byte)((typy[i] == 0x68)?1:(typy[i] == 0x26)?4:8);
				if (typy[i] == 0x26)
					foreach (object[] w in wiersze)
						if (!(w[i] is DBNull) && Convert.ToInt64(w[i]) != (int)Convert.ToInt64(w[i])) dlugosci[i]=8;
				Write(0);
				Write((ushort)1);
				Write(typy[i]);
				if (typy[i] == 0xE7) {
					Write((ushort)8000);
					Write(kolacja);
				}
				else Write(dlugosci[i]);
				BVarchar(r.GetName(i));
			}
			foreach (object[] w in wiersze) {
				Write((byte)0xD1);
				for (int i=0; i<n; i++) {
					object v=w[i];
					if (typy[i] == 0xE7) {
						if (v is DBNull) Write((ushort)0xFFFF);
						else {
							string s=Convert.ToString(v,CultureInfo.InvariantCulture);
							// This stub cuts a longer text to its first 4000 characters, unlike
							// SQL Server, which returns the whole value of an nvarchar(max) or
							// text column.
							byte[] b=Encoding.Unicode.GetBytes(s.Length > 4000?s.Substring(0,4000):s);
							Write((ushort)b.Length);
							Write(b);
						}
						continue;
					}
					if (v is DBNull) {
						Write((byte)0);
						continue;
					}
					Write(dlugosci[i]);
					if (typy[i] == 0x68) Write(Convert.ToBoolean(v));
					else if (typy[i] == 0x6D) Write(Convert.ToDouble(v));
					else if (typy[i] == 0x26 && dlugosci[i] == 4) Write(Convert.ToInt32(v));
					else if (typy[i] == 0x26) Write(Convert.ToInt64(v));
					else {
						DateTime data=(DateTime)v;
						Write((data.Date-new DateTime(1900,1,1)).Days);
						Write((uint)Math.Round(data.TimeOfDay.TotalMilliseconds*0.3));
					}
				}
			}
			return wiersze.Count;
		}
	}
}
