/*
 * One test per task of the admin program, run through the form's own handlers on a fresh
 * Stanowisko. Klik selects the button's tab and clicks it, Wpisz fills a field and runs its
 * validation, and results are read from grid tables, labels, the log box and direct SQL. The
 * fixture's timer answers the login window, message boxes and file dialogs: komunikaty collects
 * each message in order, and plik supplies the file name. Tests that need the real startup go
 * through Main, with a przyOknie callback that the timer calls once the main window is visible.
 */
namespace Admin.Tests
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using Xunit;
	using Data = ZalmeNix.Data;
	using Bec = ZalmeNix.Bec;

	/// <summary>
	/// Po jednym teście na zadanie programu, przez procedury obsługi Formy
	/// </summary>
	public class ZadaniaTests	{
		[Fact]
		public void Logowanie_otwiera_szesc_zakladek_a_zamkniecie_zamyka_polaczenie() {
			using (Stanowisko s=new Stanowisko()) {
				string[] zakladki=null;
				ConnectionState stan=ConnectionState.Closed;
				// This runs while the window is open, so it can capture the tab titles and the
				// connection state. Closing the window lets Main return, after which the shared
				// connection must be closed.
				s.przyOknie=f => {
					zakladki=((TabControl)f.Controls.Find("tabControl",true)[0]).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
					stan=Data.DBHelper.connection.State;
					f.Close();
				};
				s.Main();
				Assert.Equal(new[]{"Kierunki","Role","Sale","Grupy","Użytkownik","SQL"},zakladki);
				Assert.Equal(ConnectionState.Open,stan);
				Assert.Equal(ConnectionState.Closed,Data.DBHelper.connection.State);
				Assert.Empty(s.komunikaty);
			}
		}

		[Fact]
		public void Kierunki_odswiez_dodaj_usun_zapisz_anuluj_szukaj() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql("INSERT INTO Kierunki (nazwa) VALUES ('Informatyka'); INSERT INTO Kierunki (nazwa) VALUES ('Matematyka')");
				s.Otworz();
				s.Klik("bKierunkiRefresh");
				Assert.Equal("Ilość : 2",s.K<Label>("lKierunkiIlosc").Text);
				s.Wpisz("tbKierunkiNowy","Fizyka");
				s.Klik("bKierunkiAdd");
				s.K<DataGrid>("dgKierunki").CurrentRowIndex=0;
				s.Klik("bKierunkiDelete");
				// Adding Fizyka makes the count 3, and deleting row 0, Informatyka, brings it back
				// to 2.
				Assert.Equal("Ilość : 2",s.K<Label>("lKierunkiIlosc").Text);
				s.Klik("bKierunkiSaveAll");
				Assert.Equal("Fizyka, Matematyka",s.Sql("SELECT group_concat(nazwa, ', ') FROM (SELECT nazwa FROM Kierunki ORDER BY nazwa)"));
				// After saving, the deleted row is gone from the table as well as from the
				// database.
				Assert.Equal(2,s.Tabela("dgKierunki").Rows.Count);
				s.Wpisz("tbKierunkiNowy","Chemia");
				s.Klik("bKierunkiAdd");
				// Cancel drops the unsaved Chemia, so the count stays 2.
				s.Klik("bKierunkiCancel");
				Assert.Equal("Ilość : 2",s.K<Label>("lKierunkiIlosc").Text);
				s.Wpisz("tbKierunkiFind","fiz");
				// A lowercase fragment moves the cursor to the matching row, Fizyka.
				s.Klik("bKierunkiFind");
				Assert.Equal("Fizyka",s.Tabela("dgKierunki").DefaultView[s.K<DataGrid>("dgKierunki").CurrentRowIndex]["nazwa"]);
				// An edit straight in the table is checked too. A two-letter name is refused, the
				// old value stays and the "empty name" message appears.
				s.Tabela("dgKierunki").Rows[0]["nazwa"]="ab";
				Assert.NotEqual("ab",s.Tabela("dgKierunki").Rows[0]["nazwa"]);
				Assert.Contains("Nazwa kierunku nie może być pusta.",s.komunikaty);
			}
		}

		[Fact]
		public void Role_nowa_rola_ma_quota_20_i_cztery_flagi_jako_pola_wyboru() {
			using (Stanowisko s=new Stanowisko()) {
				s.Otworz();
				s.Klik("bRoleRefresh");
				s.Wpisz("tbRoleNowa","student");
				s.Klik("bRoleAdd");
				s.Wpisz("tbRoleNowa","gość");
				s.Klik("bRoleAdd");
				// Row 1 is the second role, which is deleted before it is ever saved.
				s.K<DataGrid>("dgRole").CurrentRowIndex=1;
				s.Klik("bRoleDelete");
				DataTable DT=s.Tabela("dgRole");
				Assert.Equal(typeof(bool),DT.Columns["prowadzacy"].DataType);
				Assert.Equal(false,DT.Rows[0]["wieczorowy"]);
				s.Klik("bRoleSaveAll");
				// A saved role gets quotaMB 20, and all four flags are stored as 0.
				Assert.Equal("student|20|0|0|0|0",s.Sql("SELECT nazwa||'|'||quotaMB||'|'||prowadzacy||'|'||student||'|'||podyplomowy||'|'||wieczorowy FROM Role"));
				Assert.Equal("Ilość : 1",s.K<Label>("lRoleIlosc").Text);
				s.K<DataGrid>("dgRole").CurrentRowIndex=0;
				s.Klik("bRoleDelete");
				s.Klik("bRoleSaveAll");
				Assert.Equal(0,s.Sql("SELECT count(*) FROM Role"));
			}
		}

		[Fact]
		public void Sale_dodaje_sale_z_unikalnym_numerem() {
			using (Stanowisko s=new Stanowisko()) {
				s.Otworz();
				s.Klik("bSaleRefresh");
				s.Wpisz("tbSaleName","Aula");
				s.Wpisz("tbSaleNumer","12");
				s.Wpisz("tbSaleMiejsc","120");
				s.Wpisz("tbSaleOpiekun","Kowalski");
				s.Klik("bSaleAdd");
				// The second add with the same number is refused before anything is saved, so the
				// check covers unsaved rows in the grid.
				s.Klik("bSaleAdd");
				Assert.Equal(new[]{"Taki numer sali już istnieje"},s.komunikaty);
				s.Klik("bSaleSave");
				Assert.Equal("Aula|12|Kowalski||120",s.Sql("SELECT nazwa||'|'||numer||'|'||opiekun||'|'||uwagi||'|'||miejsc FROM Sale"));
				// A two-letter name set in the table is refused, and the old name stays.
				s.Tabela("dgSale").Rows[0]["nazwa"]="AB";
				Assert.Equal("Aula",s.Tabela("dgSale").Rows[0]["nazwa"]);
			}
		}

		[Fact]
		public void Grupy_pokazuja_sale_i_prowadzacego_grupy_i_zapisuja_zmiane() {
			using (Stanowisko s=new Stanowisko()) {
				// Role 1 is marked as a teacher role. The user with that role gets ID 1, and the
				// hall numbered 7 gets ID 2, which is the hall of group G1.
				s.Sql("INSERT INTO Role (nazwa, prowadzacy) VALUES ('prowadzący', 1); INSERT INTO Role (nazwa) VALUES ('student');"+
					"INSERT INTO Uzytkownicy (email, prywatnyemail, nazwisko, haslo, plec, datalogowania, IDrola) VALUES "+
					"('nowak@uczelnia.pl', 'nowak@poczta.pl', 'Nowak', 'tajne', 'm', '2026-01-01 10:00:00', 1);"+
					"INSERT INTO Uzytkownicy (email, prywatnyemail, nazwisko, haslo, plec, datalogowania, IDrola) VALUES "+
					"('lis@uczelnia.pl', 'lis@poczta.pl', 'Lis', 'tajne', 'k', '2026-01-01 10:00:00', 2);"+
					"INSERT INTO Sale (nazwa, numer, opiekun, miejsc) VALUES ('Aula', 12, 'Kowalski', 100);"+
					"INSERT INTO Sale (nazwa, numer, opiekun, miejsc) VALUES ('Lab', 7, 'Kowalski', 20);"+
					"INSERT INTO Grupy (nazwa, IDsala, IDprowadzacy) VALUES ('G1', 2, 1)");
				s.Otworz();
				s.Klik("bGrupyRefresh");
				ComboBox sala=s.K<ComboBox>("cbGrupySala"), prowadzacy=s.K<ComboBox>("cbGrupyProwadzacy");
				Assert.Equal(7,((Bec.Sala)sala.SelectedItem).numer);
				// Only users whose role has the teacher flag appear in the teacher list, so the
				// student is left out.
				Assert.Equal(new[]{"Nowak"},prowadzacy.Items.Cast<Bec.User>().Select(u => u.nazwisko));
				Assert.Equal(0,prowadzacy.SelectedIndex);
				sala.SelectedIndex=0;
				s.Klik("bGrupySave");
				Assert.Equal(new[]{"Zapisano"},s.komunikaty);
				Assert.Equal(1,s.Sql("SELECT IDsala FROM Grupy"));
				// User 2 is not in the teacher list. Refresh reports this, and save then asks for
				// a hall and a teacher.
				s.Sql("UPDATE Grupy SET IDprowadzacy=2");
				s.Klik("bGrupyRefresh");
				s.Klik("bGrupySave");
				Assert.Equal(new[]{"Zapisano","Nie znaleziono prowadzącego tej grupy","Wybierz salę i prowadzącego"},s.komunikaty);
				s.Sql("UPDATE Grupy SET IDprowadzacy=1");
				s.Klik("bGrupyRefresh");
				// With the table gone, save fails, and the server error is shown after the "Nie
				// udało się zapisać:" prefix.
				s.Sql("DROP TABLE Grupy");
				s.Klik("bGrupySave");
				Assert.StartsWith("Nie udało się zapisać:\n",s.komunikaty.Last());
			}
		}

		[Fact]
		public void Uzytkownik_dodaj_szukaj_po_ID_i_e_mailu_zapisz() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql("INSERT INTO Role (nazwa) VALUES ('student')");
				s.Otworz();
				// Without the drop-down, no role is selected and the add is refused.
				s.DodajUzytkownika("jan@uczelnia.pl","jan@poczta.pl","Kowalski",false);
				Assert.Equal(new[]{"Wybierz rolę użytkownika"},s.komunikaty);
				s.komunikaty.Clear();
				s.DodajUzytkownika("jan@uczelnia.pl","jan@poczta.pl","Kowalski");
				Assert.Equal(new[]{"Dodano użytkownika pod ID = 1"},s.komunikaty);
				Assert.Equal("1",s.K<TextBox>("tbUserID").Text);
				s.Klik("bUserFindID");
				Assert.Equal("Kowalski",s.K<TextBox>("tbUserNazwisko").Text);
				s.Wpisz("tbUserNazwisko","Kowalska");
				s.K<ComboBox>("cbUserPlec").SelectedIndex=1;
				s.Klik("bUserSave");
				Assert.Equal("Kowalska|k",s.Sql("SELECT nazwisko||'|'||plec FROM Uzytkownicy WHERE ID=1"));
				// A successful save clears the fields, so the email search that follows has to
				// reload the record and its ID.
				Assert.Equal("",s.K<TextBox>("tbUserNazwisko").Text);
				s.Wpisz("tbUserEmail","jan@uczelnia.pl");
				s.Klik("bUserFindEmail");
				Assert.Equal("Kowalska",s.K<TextBox>("tbUserNazwisko").Text);
				Assert.Equal("1",s.K<TextBox>("tbUserID").Text);
				Assert.Equal(new[]{"Dodano użytkownika pod ID = 1","Zapisano"},s.komunikaty);
			}
		}

		[Fact]
		public void SQL_wykonuje_zapytanie_z_pliku_pokazuje_PRINT_i_zapisuje_log() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql("INSERT INTO Kierunki (nazwa) VALUES ('Informatyka')");
				s.Otworz();
				s.plik=System.IO.Path.GetTempFileName();
				System.IO.File.WriteAllText(s.plik,"PRINT 'witaj';\nSELECT ID, nazwa FROM Kierunki\n");
				// The timer types plik into the open dialog, so plik must be set before the click.
				s.Klik("bQueryOpen");
				s.Klik("bQueryRun");
				TextBox log=s.K<TextBox>("tbLog");
				Assert.Equal("witaj",log.Lines[2]);
				Assert.Equal(new[]{"ID\t| nazwa\t| ","1\t| Informatyka\t| "},log.Lines.Skip(3).Take(2));
				s.plik+=".log";
				s.Klik("bZapiszLog");
				// The log is saved to a new file name taken from plik, and that file holds the
				// same five lines.
				Assert.Equal(log.Lines.Take(5),System.IO.File.ReadAllLines(s.plik));
				s.K<TextBox>("tbQuery").Text="SELECT 1";
				s.plik+=".sql";
				s.Klik("bQuerySave");
				Assert.Equal("SELECT 1",System.IO.File.ReadAllText(s.plik).Trim());
				s.Klik("bClearLog");
				Assert.Equal("",log.Text);
			}
		}
	}
}
