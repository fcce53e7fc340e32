namespace ZalmeNix.Utils
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// Stan obrazu natywnego (ngen, AOT) zestawu
	/// </summary>
	public enum NativeState {
		/// <summary>Obraz natywny jest zainstalowany</summary>
		Valid,
		/// <summary>Brak obrazu natywnego</summary>
		Brak
	}

	/// <summary>
	/// Sprawdzanie poprawności danych
	/// </summary>
	public class Validation	{
		private static readonly Regex email=new Regex(@"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");

		/// <summary>
		/// Czy tekst jest adresem e-mail postaci user@domena.tld
		/// </summary>
		public static bool IsValidEmail(string adres) {
			return adres != null && email.IsMatch(adres);
		}
	}

	/// <summary>
	/// Pomocnicze funkcje form: komunikaty, log, siatki, wiązania i walidacja
	/// </summary>
	public class formHelper	{
		private static List<string> log=new List<string>();
		private static int logMax=100;

		/// <summary>
		/// Czy zainstalowano obraz natywny zestawu (AOT Mono obok pliku lub ngen Windows)
		/// </summary>
		public static NativeState NativeAssemblyCheck(string assemblyFullName) {
			string plik=System.Reflection.Assembly.Load(assemblyFullName).Location;
			if (File.Exists(plik+".so")) return NativeState.Valid;
			string nazwa=Path.GetFileNameWithoutExtension(plik)+".ni"+Path.GetExtension(plik);
			string gac=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows),"assembly");
			if (Directory.Exists(gac))
				foreach (string kat in Directory.GetDirectories(gac,"NativeImages*"))
					if (Directory.GetFiles(kat,nazwa,SearchOption.AllDirectories).Length > 0)
						return NativeState.Valid;
			return NativeState.Brak;
		}

		/// <summary>
		/// Zaczyna nowy bufor logu o najwyżej n liniach i zwraca jego linie
		/// </summary>
		public static string[] NewLogLines(int n) {
			logMax=n;
			log=new List<string>();
			return log.ToArray();
		}

		/// <summary>
		/// Dopisuje linię do bufora logu i pokazuje bufor w polu
		/// </summary>
		public static void AddLog(TextBox box, string linia) {
			log.Add(linia);
			if (log.Count > logMax) log.RemoveRange(0,log.Count-logMax);
			box.Lines=log.ToArray();
		}

		/// <summary>
		/// Zapisuje bufor logu do pliku
		/// </summary>
		public static void SaveLog(string plik) {
			File.WriteAllLines(plik,log.ToArray());
		}

		/// <summary>
		/// Komunikat o błędzie
		/// </summary>
		public static void Error(string tekst) {
			MessageBox.Show(tekst,"Błąd",MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		/// <summary>
		/// Komunikat informacyjny
		/// </summary>
		public static void Info(string tekst) {
			MessageBox.Show(tekst,"Informacja",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Kończy prace z bazą: przywraca zwykły kursor
		/// </summary>
		public static void EndJobs() {
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Nadaje tabeli zbioru nazwę, na którą mapuje styl siatki
		/// </summary>
		public static void BindGrid2Table(DataGrid dg, DataSet ds) {
			ds.Tables[0].TableName=dg.TableStyles[0].MappingName;
		}

		/// <summary>
		/// Dopasowuje szerokości kolumn do zawartości i wyłącza wiersz nowego rekordu
		/// </summary>
		public static void AdjustDataGrid(DataGrid dg, BindingContext bc) {
			CurrencyManager cm=(CurrencyManager)bc[dg.DataSource,dg.DataMember];
			using (Graphics g=dg.CreateGraphics())
				foreach (DataGridColumnStyle kolumna in dg.TableStyles[0].GridColumnStyles) {
					float szer=g.MeasureString(kolumna.HeaderText,dg.HeaderFont).Width;
					foreach (DataRowView w in cm.List)
						szer=Math.Max(szer,g.MeasureString(w[kolumna.MappingName].ToString(),dg.Font).Width);
					kolumna.Width=(int)szer+10;
				}
			DisableNewRow(dg,bc);
		}

		/// <summary>
		/// Lista pokazywana przez siatkę nie przyjmuje nowych wierszy z siatki
		/// </summary>
		public static void DisableNewRow(DataGrid dg, BindingContext bc) {
			DataView dv=((CurrencyManager)bc[dg.DataSource,dg.DataMember]).List as DataView;
			if (dv == null) return;
			// DataGrid Mono: AllowNew=false na pustym widoku blokuje potem wybór wiersza, więc tylko gdy są wiersze
			dv.AllowNew=dv.Count == 0;
			dv.ListChanged+=delegate { dv.AllowNew=dv.Count == 0; };
		}

		/// <summary>
		/// Ustawia błąd pola, gdy długość tekstu jest poza zakresem, inaczej go czyści
		/// </summary>
		public static void ValidatingString(TextBox box, int min, int max, string komunikat, ErrorProvider ep) {
			int dl=box.Text.Length;
			ep.SetError(box,(dl < min || dl > max)?komunikat:"");
		}

		/// <summary>
		/// Ustawia błąd pola, gdy tekst nie jest adresem e-mail, inaczej go czyści
		/// </summary>
		public static void ValidatingEmail(TextBox box, string komunikat, ErrorProvider ep) {
			ep.SetError(box,ZalmeNix.Utils.Validation.IsValidEmail(box.Text)?"":komunikat);
		}

		/// <summary>
		/// Czy któraś z kontrolek ma błąd
		/// </summary>
		public static bool ErrorInControls(ErrorProvider ep, Control[] kontrolki) {
			foreach (Control c in kontrolki)
				if (ep.GetError(c).Length > 0) return true;
			return false;
		}

		/// <summary>
		/// Wynik Validate() encji: true gdy poprawna, inaczej pokazuje problem
		/// </summary>
		public static bool Validation(string problem) {
			if (problem == null) return true;
			Error(problem);
			return false;
		}

		/// <summary>
		/// Zaznacza następny po ostatnim wiersz, którego kolumna zawiera tekst
		/// </summary>
		public static void FindRow(DataGrid dg, string kolumna, string tekst, ref DataRow ostatni) {
			CurrencyManager cm=(CurrencyManager)dg.BindingContext[dg.DataSource,dg.DataMember];
			DataView dv=(DataView)cm.List;
			int start=0;
			for (int k=0; k<dv.Count; k++)
				if (dv[k].Row == ostatni) start=k+1;
			for (int k=0; k<dv.Count; k++) {
				int i=(start+k)%dv.Count;
				if (dv[i][kolumna].ToString().IndexOf(tekst,StringComparison.CurrentCultureIgnoreCase) >= 0) {
					dg.UnSelect(dg.CurrentRowIndex);
					dg.CurrentRowIndex=i;
					dg.Select(i);
					ostatni=dv[i].Row;
					return;
				}
			}
			Info("Nie znaleziono: "+tekst);
		}

		/// <summary>
		/// Wiąże tekst pola z polem obiektu w obie strony
		/// </summary>
		public static void Bind2TB(TextBox box, object zrodlo, string pole) {
			box.DataBindings.Clear();
			box.DataBindings.Add("Text",zrodlo,pole);
		}

		/// <summary>
		/// Usuwa wiązania pola i czyści je
		/// </summary>
		public static void ClearTB(TextBox box) {
			box.DataBindings.Clear();
			box.Text="";
		}

		/// <summary>
		/// Wypełnia listę obiektami pokazywanymi przez pole display
		/// </summary>
		public static void Bind2CB(ComboBox cb, object[] elementy, string display, string value) {
			cb.DataSource=elementy;
			cb.DisplayMember=display;
			cb.ValueMember=value;
		}

		/// <summary>
		/// Data jako tekst
		/// </summary>
		public static string Date2String(DateTime data) {
			return data.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}
}
