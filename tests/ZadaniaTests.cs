namespace Admin.Tests
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using Xunit;
	using Data = ZalmeNix.Data;

	/// <summary>
	/// Po jednym teście na zadanie z shared/JOBS.md, przez procedury obsługi Formy
	/// </summary>
	public class ZadaniaTests	{
		[Fact]
		public void Logowanie_otwiera_szesc_zakladek_a_zamkniecie_zamyka_polaczenie() {
			using (Stanowisko s=new Stanowisko()) {
				string[] zakladki=null;
				ConnectionState stan=ConnectionState.Closed;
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
	}
}
