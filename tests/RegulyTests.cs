/*
 * Tests of the admin form's validation rules, branches and error paths, each on a fresh Stanowisko
 * with its own empty database and local server. Data is seeded straight on the server with Sql,
 * the form is driven through Klik, Wpisz and Zdarzenie, and results are checked in the grid tables
 * and by reading the database back. The fixture's timer closes every message box and records its
 * text, so asserting on komunikaty checks which messages appeared and in what order.
 */
namespace Admin.Tests
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Reguły, gałęzie i ścieżki błędów, na których stoją zadania
	/// </summary>
	public class RegulyTests	{
		/// <summary>
		/// Shared seed for the user tests. In a fresh database the role becomes ID 1, which the
		/// user's IDrola refers to, and the user itself gets ID 1.
		/// </summary>
		const string Uzytkownik="INSERT INTO Role (nazwa) VALUES ('student');"+
			"INSERT INTO Uzytkownicy (email, prywatnyemail, nazwisko, haslo, plec, datalogowania, IDrola) VALUES "+
			"('jan@uczelnia.pl', 'jan@poczta.pl', 'Kowalski', 'tajne', 'm', '2026-01-01 10:00:00', 1)";

		[Fact]
		public void Login_z_okna_ktorego_serwer_nie_zna_konczy_program_po_komunikacie() {
			using (Stanowisko s=new Stanowisko()) {
				// The server knows only the fixture's own account, so logging in as another name
				// makes the connection fail. przyOknie closes the main window if it ever shows, so
				// Main still returns.
				s.login="inny";
				s.przyOknie=f => f.Close();
				s.Main();
				Assert.Equal(new[]{"Nie udało się połączyć z bazą danych"},s.komunikaty);
			}
		}

		[Fact]
		public void Za_krotka_nazwa_zly_e_mail_lub_nazwisko_nie_dodaja_niczego() {
			using (Stanowisko s=new Stanowisko()) {
				s.Otworz();
				// Each row lists a refresh button, a name box, a name that is too short (two
				// letters, one letter, one letter), an add button and the grid that must stay
				// empty.
				foreach (string[] z in new[]{new[]{"bKierunkiRefresh","tbKierunkiNowy","ab","bKierunkiAdd","dgKierunki"},
					new[]{"bRoleRefresh","tbRoleNowa","a","bRoleAdd","dgRole"},new[]{"bSaleRefresh","tbSaleName","a","bSaleAdd","dgSale"}}) {
					s.Klik(z[0]);
					s.Wpisz(z[1],z[2]);
					s.Klik(z[3]);
					Assert.Empty(s.Tabela(z[4]).Rows);
				}
				// A role must exist so that DodajUzytkownika can pick one. The first address has
				// no dot after the at sign and is refused, and a two-letter surname is refused
				// next. Only the third attempt inserts a row.
				s.Sql("INSERT INTO Role (nazwa) VALUES ('student')");
				s.DodajUzytkownika("jan@uczelnia","jan@poczta.pl","Kowalski");
				s.Wpisz("tbUserEmail","jan@uczelnia.pl");
				s.Wpisz("tbUserNazwisko","Ko");
				s.Klik("bUserAdd");
				Assert.Equal(0,s.Sql("SELECT count(*) FROM Uzytkownicy"));
				s.Wpisz("tbUserNazwisko","Kowalski");
				s.Klik("bUserAdd");
				Assert.Equal(1,s.Sql("SELECT count(*) FROM Uzytkownicy"));
				// Rejections must not appear as message boxes. Only the confirmation of the final
				// add is allowed.
				Assert.DoesNotContain(s.komunikaty,k => !k.StartsWith("Dodano"));
			}
		}

		[Fact]
		public void Wiersz_ktory_sie_nie_zapisal_trafia_do_logu_a_reszta_sie_zapisuje() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql("INSERT INTO Kierunki (nazwa) VALUES ('Informatyka')");
				s.Otworz();
				s.Klik("bKierunkiRefresh");
				// The row is removed behind the form's back, so saving the edited row ID 1 fails.
				// That failure becomes the only log line, while the new row is still inserted.
				s.Sql("DELETE FROM Kierunki");
				s.Tabela("dgKierunki").Rows[0]["nazwa"]="Informatyka stosowana";
				s.Wpisz("tbKierunkiNowy","Fizyka");
				s.Klik("bKierunkiAdd");
				s.Klik("bKierunkiSaveAll");
				Assert.StartsWith("Błąd w ID=1 : ",s.K<TextBox>("tbLog").Lines.Single());
				Assert.Equal("Fizyka",s.Sql("SELECT nazwa FROM Kierunki"));
			}
		}

		[Fact]
		public void Usun_wybrany_usuwa_wiersz_widoczny_w_siatce_a_nowa_sala_pomija_usuniete() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql("INSERT INTO Kierunki (nazwa) VALUES ('A'); INSERT INTO Kierunki (nazwa) VALUES ('B'); INSERT INTO Kierunki (nazwa) VALUES ('C');"+
					"INSERT INTO Sale (nazwa, numer, opiekun, miejsc) VALUES ('Aula', 1, 'Kowalski', 100);"+
					"INSERT INTO Sale (nazwa, numer, opiekun, miejsc) VALUES ('Lab', 2, 'Kowalski', 20)");
				s.Otworz();
				s.Klik("bKierunkiRefresh");
				// After the first delete, index 0 shows B, so two deletes at index 0 leave only C.
				// This shows that delete acts on the row at the cursor in the current view.
				s.K<DataGrid>("dgKierunki").CurrentRowIndex=0;
				s.Klik("bKierunkiDelete");
				s.K<DataGrid>("dgKierunki").CurrentRowIndex=0;
				s.Klik("bKierunkiDelete");
				Assert.Equal("C",s.Tabela("dgKierunki").DefaultView.Cast<DataRowView>().Single()["nazwa"]);
				Assert.Equal("Ilość : 1",s.K<Label>("lKierunkiIlosc").Text);
				s.Klik("bSaleRefresh");
				s.K<DataGrid>("dgSale").CurrentRowIndex=0;
				s.Klik("bSaleUsun");
				s.Wpisz("tbSaleName","Sala 3");
				s.Wpisz("tbSaleNumer","3");
				s.Wpisz("tbSaleOpiekun","Nowak");
				s.Klik("bSaleAdd");
				// The deleted hall is not counted: one remaining plus the new one gives 2. No seat
				// count was entered, and no message appears.
				Assert.Equal("Ilość : 2",s.K<Label>("lSaleIlosc").Text);
				Assert.Empty(s.komunikaty);
			}
		}

		[Fact]
		public void Uzytkownik_Enter_szuka_nieznany_jest_zglaszany_a_zmienione_ID_blokuje_zapis() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql(Uzytkownik);
				s.Otworz();
				TextBox id=s.K<TextBox>("tbUserID"), email=s.K<TextBox>("tbUserEmail");
				id.Text="7";
				// A KeyPressEventArgs of '\r' stands for Enter and starts a search from that box.
				// ID 7 does not exist.
				s.Zdarzenie(id,"OnKeyPress",new KeyPressEventArgs('\r'));
				Assert.Equal(new[]{"Nie znaleziono takiego użytkownika"},s.komunikaty);
				email.Text="jan@uczelnia.pl";
				s.Zdarzenie(email,"OnKeyPress",new KeyPressEventArgs('\r'));
				Assert.Equal("Kowalski",s.K<TextBox>("tbUserNazwisko").Text);
				id.Text="1";
				s.Zdarzenie(id,"OnKeyPress",new KeyPressEventArgs('\r'));
				Assert.Equal("Kowalski",s.K<TextBox>("tbUserNazwisko").Text);
				// Changing the ID after a record has been loaded makes save refuse.
				id.Text="2";
				s.Klik("bUserSave");
				Assert.Equal("Zmieniono pole ID, operacja anulowana",s.komunikaty.Last());
				email.Text="";
				s.Wpisz("tbUserPrywatnyemail","anna@poczta.pl");
				Assert.Equal("anna@poczta",email.Text);
			}
		}

		[Fact]
		public void Dodanie_uzytkownika_z_zajetym_e_mailem_pokazuje_odmowe_serwera() {
			using (Stanowisko s=new Stanowisko()) {
				s.Sql(Uzytkownik);
				s.Otworz();
				// The address is already taken, so the server refuses the insert. The reply is
				// shown in a single message that quotes its UNIQUE error.
				s.DodajUzytkownika("jan@uczelnia.pl","jan2@poczta.pl","Kowalski");
				Assert.StartsWith("Wystąpił błąd przy dodawaniu:\n",s.komunikaty.Single());
				Assert.Contains("UNIQUE",s.komunikaty.Single());
			}
		}

		[Fact]
		public void SQL_komentarz_w_pierwszej_linii_i_zle_polecenie() {
			using (Stanowisko s=new Stanowisko()) {
				s.Otworz();
				TextBox log=s.K<TextBox>("tbLog");
				// A first line holding only a "--" comment must not stop the query. The empty
				// table yields just the header line.
				s.K<TextBox>("tbQuery").Text="-- wszystkie kierunki\r\nSELECT nazwa FROM Kierunki";
				s.Klik("bQueryRun");
				Assert.Equal(new[]{"nazwa\t| "},log.Lines);
				s.K<TextBox>("tbQuery").Text="SELEC nazwa FROM Kierunki";
				s.Klik("bQueryRun");
				// A bad statement produces one message, and the log keeps its single line.
				Assert.Contains("syntax error",s.komunikaty.Single());
				Assert.Single(log.Lines);
			}
		}
	}
}
