[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]
namespace Admin.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Configuration;
	using System.Data;
	using System.Data.SqlClient;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Xml.Linq;
	using Data = ZalmeNix.Data;

	/// <summary>
	/// Stanowisko testu: świeża baza ze schematu sql/, zastępczy serwer na wolnym porcie 127.0.0.1,
	/// constr z App.config programu, a okna dialogowe odpowiadane z timera jak przez użytkownika
	/// </summary>
	public class Stanowisko : IDisposable	{
		public static readonly string Repo=Path.GetFullPath(Path.Combine(
			AppDomain.CurrentDomain.BaseDirectory,"..","..","..",".."));
		const BindingFlags Ukryte=BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Static;
		readonly SqlServer.Serwer serwer;
		readonly string constr;
		readonly Timer timer=new Timer();
		/// <summary>Login wpisywany w oknie logowania</summary>
		public string login="pulpit";
		/// <summary>Hasło wpisywane w oknie logowania</summary>
		public string haslo="pulpit123";
		/// <summary>Teksty pokazanych okien komunikatów</summary>
		public readonly List<string> komunikaty=new List<string>();
		/// <summary>Plik wybierany w oknach otwarcia i zapisu</summary>
		public string plik;
		/// <summary>Wołane raz, gdy Main pokaże okno główne</summary>
		public Action<Forma> przyOknie;
		public Forma forma;

		public Stanowisko() {
			string baza=Path.Combine(Path.GetTempPath(),Guid.NewGuid()+".db");
			serwer=new SqlServer.Serwer(baza,"pulpit","pulpit123");
			serwer.UtworzBaze(File.ReadAllText(Path.Combine(Repo,"sql","Pulpit.sql")));
			string wzor=XDocument.Load(Path.Combine(Repo,"src","App.config")).Descendants("add").First().Attribute("value").Value;
			constr=Regex.Replace(wzor,@",\d+;",","+serwer.Start(0)+";");
			Configuration cfg=ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			cfg.AppSettings.Settings.Remove("constr");
			cfg.AppSettings.Settings.Add("constr",constr);
			cfg.Save();
			// Mono czyta plik konfiguracji raz; zapomnij go, by AppSettingsReader Formy czytał nowy constr
			object system=typeof(ConfigurationManager).GetField("configSystem",Ukryte).GetValue(null);
			system.GetType().GetField("cfg",Ukryte).SetValue(system,null);
			timer.Interval=50;
			timer.Tick+=new EventHandler(Odpowiedz);
			timer.Start();
		}

		/// <summary>
		/// Uruchamia Main programu; wraca po zamknięciu okna
		/// </summary>
		public void Main() {
			typeof(Forma).GetMethod("Main",Ukryte).Invoke(null,null);
		}

		/// <summary>
		/// Forma jak z Main, pokazana
		/// </summary>
		public Forma Otworz() {
			Data.DBHelper.EventSrc="Admin Pulpitu";
			Data.DBHelper.ActualCulture=Forma.ActualCulture;
			Data.DBHelper.persistent=true;
			forma=new Forma();
			forma.Show();
			Application.DoEvents();
			return forma;
		}

		private void Odpowiedz(object sender, EventArgs e) {
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
				if (f is fLogin && f.Visible) {
					f.Controls.Find("tbLogin",true)[0].Text=login;
					f.Controls.Find("tbHaslo",true)[0].Text=haslo;
					((Button)f.Controls.Find("bOK",true)[0]).PerformClick();
				}
				else if (f.GetType().Name == "MessageBoxForm" && f.Visible) {
					komunikaty.Add((string)f.GetType().GetField("msgbox_text",Ukryte).GetValue(f));
					f.Close();
				}
				else if (f.GetType().Name == "DialogForm" && f.Visible) {
					f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text=plik;
					f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
				}
				else if (f is Forma && f.Visible && przyOknie != null) {
					Action<Forma> a=przyOknie;
					przyOknie=null;
					a((Forma)f);
				}
			}
		}

		/// <summary>Kontrolka formy po nazwie</summary>
		public T K<T>(string nazwa) where T : Control {
			return (T)forma.Controls.Find(nazwa,true)[0];
		}

		/// <summary>Wybiera zakładkę przycisku i klika go</summary>
		public void Klik(string przycisk) {
			Button b=K<Button>(przycisk);
			Control c=b;
			while (!(c is TabPage)) c=c.Parent;
			K<TabControl>("tabControl").SelectedTab=(TabPage)c;
			b.PerformClick();
			Application.DoEvents();
		}

		/// <summary>Wpisuje tekst w pole i opuszcza je (walidacja)</summary>
		public void Wpisz(string pole, string tekst) {
			TextBox tb=K<TextBox>(pole);
			tb.Text=tekst;
			typeof(Control).GetMethod("OnValidating",Ukryte).Invoke(tb,new object[]{new System.ComponentModel.CancelEventArgs()});
			typeof(Control).GetMethod("OnLeave",Ukryte).Invoke(tb,new object[]{EventArgs.Empty});
		}

		/// <summary>Wywołuje chronioną metodę zdarzenia kontrolki, np. OnDropDown</summary>
		public void Zdarzenie(Control c, string metoda, EventArgs e) {
			c.GetType().GetMethod(metoda,Ukryte).Invoke(c,new object[]{e});
			Application.DoEvents();
		}

		/// <summary>Wypełnia pola nowego użytkownika (rola: pierwsza z listy, jeśli rozwinięta) i klika Dodaj użytkownika</summary>
		public void DodajUzytkownika(string email, string prywatnyemail, string nazwisko, bool rola=true) {
			if (rola) Zdarzenie(K<ComboBox>("cbUserRola"),"OnDropDown",EventArgs.Empty);
			Wpisz("tbUserEmail",email);
			Wpisz("tbUserPrywatnyemail",prywatnyemail);
			Wpisz("tbUserNazwisko",nazwisko);
			Wpisz("tbUserHaslo","tajne");
			Klik("bUserAdd");
		}

		/// <summary>Tabela pokazywana przez siatkę</summary>
		public DataTable Tabela(string siatka) {
			return (DataTable)K<DataGrid>(siatka).DataSource;
		}

		/// <summary>Polecenie SQL wprost na serwerze; pierwsza wartość wyniku</summary>
		public object Sql(string sql) {
			using (SqlConnection c=new SqlConnection(constr.Replace("LOGIN","pulpit").Replace("PASS","pulpit123"))) {
				c.Open();
				return new SqlCommand(sql,c).ExecuteScalar();
			}
		}

		public void Dispose() {
			timer.Stop();
			if (forma != null) forma.Dispose();
			serwer.Stop();
		}
	}
}
