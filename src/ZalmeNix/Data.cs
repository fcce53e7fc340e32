namespace ZalmeNix.Data
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Globalization;

	/// <summary>
	/// Tworzy obiekty dostępu do Microsoft SQL Server
	/// </summary>
	public class Sql2kFactory	{
		/// <summary>Nowe połączenie</summary>
		public IDbConnection CreateConnection(string connectionString) {
			return new SqlConnection(connectionString);
		}

		/// <summary>Nowe polecenie na połączeniu DBHelper</summary>
		public IDbCommand CreateCommand(string sql) {
			return new SqlCommand(sql,(SqlConnection)DBHelper.connection);
		}

		/// <summary>Nowy adapter danych z poleceniem SELECT</summary>
		public IDbDataAdapter CreateDataAdapter(IDbCommand select) {
			return new SqlDataAdapter((SqlCommand)select);
		}

		/// <summary>Nowy parametr o wartości lub, gdy value to null, o kolumnie źródłowej</summary>
		public IDbDataParameter CreateParameter(string name, object value, string sourceColumn) {
			SqlParameter p=new SqlParameter(name,value ?? DBNull.Value);
			p.SourceColumn=sourceColumn;
			return p;
		}
	}

	/// <summary>
	/// Połączenie z bazą i proste operacje na niej
	/// </summary>
	public class DBHelper	{
		/// <summary>Źródło wpisów w dzienniku zdarzeń</summary>
		public static string EventSrc;
		/// <summary>Kultura formatowania</summary>
		public static CultureInfo ActualCulture;
		/// <summary>Jedno otwarte połączenie na cały czas programu</summary>
		public static bool persistent;
		/// <summary>Połączenie z bazą</summary>
		public static IDbConnection connection;
		/// <summary>Fabryka obiektów bazy</summary>
		public static Sql2kFactory factory;

		/// <summary>
		/// Tworzy połączenie przez fabrykę
		/// </summary>
		public static void InitConnection(Sql2kFactory f, string connectionString) {
			factory=f;
			connection=f.CreateConnection(connectionString);
		}

		/// <summary>
		/// Otwiera połączenie, jeżeli jest zamknięte
		/// </summary>
		public static void Open() {
			if (connection.State != ConnectionState.Open) connection.Open();
		}

		/// <summary>
		/// Czy udało się otworzyć połączenie
		/// </summary>
		public static bool TestConnection() {
			try {
				Open();
				if (!persistent) connection.Close();
				return true;
			}
			catch (Exception ex) {
				LogException(ex);
				return false;
			}
		}

		/// <summary>
		/// Otwarty czytnik wyniku polecenia
		/// </summary>
		public static IDataReader ExecuteSelect(string sql) {
			Open();
			return factory.CreateCommand(sql).ExecuteReader(persistent?CommandBehavior.Default:CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Zbiór danych wypełniony wynikiem polecenia
		/// </summary>
		public static DataSet ExecuteSelectDS(string sql, params IDataParameter[] parametry) {
			IDbCommand cmd=factory.CreateCommand(sql);
			foreach (IDataParameter p in parametry) cmd.Parameters.Add(p);
			DataSet DS=new DataSet();
			factory.CreateDataAdapter(cmd).Fill(DS);
			return DS;
		}

		/// <summary>
		/// Wykonuje polecenie z parametrami i zwraca pierwszą wartość wyniku albo, gdy wyniku nie ma, liczbę zmienionych wierszy
		/// </summary>
		public static object Execute(string sql, params IDataParameter[] parametry) {
			IDbCommand cmd=factory.CreateCommand(sql);
			foreach (IDataParameter p in parametry) cmd.Parameters.Add(p);
			Open();
			try {
				using (IDataReader r=cmd.ExecuteReader()) {
					object wynik=(r.FieldCount > 0 && r.Read())?r.GetValue(0):null;
					r.Close();
					return wynik ?? r.RecordsAffected;
				}
			}
			finally {
				if (!persistent) connection.Close();
			}
		}

		/// <summary>
		/// Największe ID (kolumna 0) nieusuniętych wierszy, 0 gdy ich brak
		/// </summary>
		public static int LastRowID(DataRowCollection rows) {
			int max=0;
			foreach (DataRow R in rows)
				if (R.RowState != DataRowState.Deleted) max=Math.Max(max,Convert.ToInt32(R[0]));
			return max;
		}

		/// <summary>
		/// Zapisuje wyjątek w dzienniku zdarzeń i w Debug
		/// </summary>
		public static void LogException(Exception ex) {
			Debug.WriteLine(ex.ToString());
			EventLog.WriteEntry(EventSrc,ex.ToString(),EventLogEntryType.Error);
		}

		/// <summary>
		/// Zamyka połączenie
		/// </summary>
		public static void Close() {
			if (connection != null) connection.Close();
		}
	}

	/// <summary>
	/// Polecenia SELECT tabel edytowanych w siatkach
	/// </summary>
	public class DalcHelper	{
		/// <summary>Kierunki: ID, nazwa</summary>
		public const string KierunkiSelect="SELECT ID, nazwa FROM Kierunki";
		/// <summary>Role: ID, nazwa, quotaMB, prowadzacy, student, podyplomowy, wieczorowy</summary>
		public const string RoleSelect="SELECT ID, nazwa, quotaMB, prowadzacy, student, podyplomowy, wieczorowy FROM Role";
		/// <summary>Sale: ID, nazwa, numer, opiekun, uwagi, miejsc</summary>
		public const string SaleSelect="SELECT ID, nazwa, numer, opiekun, uwagi, miejsc FROM Sale";
	}

	/// <summary>
	/// Zapis zmian tabel z siatek do bazy
	/// </summary>
	public class DalcPulpit	{
		private static Hashtable adaptery=new Hashtable();

		/// <summary>Zapisuje zmiany w kierunkach</summary>
		public static void UpdateKierunki(string table, DataTable DT) {
			Update(table,DT,"nazwa");
		}

		/// <summary>Zapisuje zmiany w rolach</summary>
		public static void UpdateRole(string table, DataTable DT) {
			Update(table,DT,"nazwa","quotaMB","prowadzacy","student","podyplomowy","wieczorowy");
		}

		/// <summary>Zapisuje zmiany w salach</summary>
		public static void UpdateSale(string table, DataTable DT) {
			Update(table,DT,"nazwa","numer","opiekun","uwagi","miejsc");
		}

		/// <summary>
		/// Zapisuje dodane, zmienione i usunięte wiersze; wiersz, który się nie zapisał, dostaje RowError
		/// </summary>
		private static void Update(string table, DataTable DT, params string[] kolumny) {
			DbDataAdapter adapter=(DbDataAdapter)adaptery[table];
			if (adapter == null) {
				Sql2kFactory f=DBHelper.factory;
				string lista=string.Join(", ",kolumny), wartosci="@"+string.Join(", @",kolumny), zmiany="";
				foreach (string k in kolumny) zmiany+=(zmiany.Length > 0?", ":"")+k+"=@"+k;
				IDbDataAdapter a=f.CreateDataAdapter(null);
				a.InsertCommand=f.CreateCommand("INSERT INTO "+table+" ("+lista+") VALUES ("+wartosci+"); "+
					"SELECT ID FROM "+table+" WHERE ID=SCOPE_IDENTITY()");
				a.UpdateCommand=f.CreateCommand("UPDATE "+table+" SET "+zmiany+" WHERE ID=@ID");
				a.DeleteCommand=f.CreateCommand("DELETE FROM "+table+" WHERE ID=@ID");
				foreach (string k in kolumny) {
					a.InsertCommand.Parameters.Add(f.CreateParameter("@"+k,null,k));
					a.UpdateCommand.Parameters.Add(f.CreateParameter("@"+k,null,k));
				}
				a.InsertCommand.UpdatedRowSource=UpdateRowSource.FirstReturnedRecord;
				foreach (IDbCommand cmd in new IDbCommand[]{a.UpdateCommand,a.DeleteCommand}) {
					IDbDataParameter id=f.CreateParameter("@ID",null,"ID");
					id.SourceVersion=DataRowVersion.Original;
					cmd.Parameters.Add(id);
				}
				adapter=(DbDataAdapter)a;
				adapter.ContinueUpdateOnError=true;
				adaptery[table]=adapter;
			}
			adapter.Update(DT);
		}

		/// <summary>
		/// Usuwa zapamiętane adaptery
		/// </summary>
		public static void Clear() {
			foreach (IDisposable a in adaptery.Values) a.Dispose();
			adaptery.Clear();
		}
	}
}
