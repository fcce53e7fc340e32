/*
 * Shows a modal login dialog from its own constructor, so creating the form blocks until the
 * dialog closes. OK copies both text boxes into static fields that callers read afterwards, while
 * Cancel leaves those fields as they were.
 */
namespace Admin
{
	using System;
	using System.Windows.Forms;
	/// <summary>
	/// Okno logowania: pyta o login i hasło, pokazuje się samo przy tworzeniu
	/// </summary>
	public class fLogin : System.Windows.Forms.Form	{
		private System.Windows.Forms.Label lLogin;
		private System.Windows.Forms.Label lHaslo;
		private System.Windows.Forms.TextBox tbLogin;
		private System.Windows.Forms.TextBox tbHaslo;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bAnuluj;

		/// <summary>
		/// Login podany przez użytkownika
		/// </summary>
		public static string login="";
		/// <summary>
		/// Hasło podane przez użytkownika
		/// </summary>
		public static string password="";

		/// <summary>
		/// Tworzy okno i pokazuje je modalnie
		/// </summary>
		public fLogin() {
			InitializeComponent();
			ShowDialog();
		}

		private void InitializeComponent() {
			this.lLogin = new System.Windows.Forms.Label();
			this.lHaslo = new System.Windows.Forms.Label();
			this.tbLogin = new System.Windows.Forms.TextBox();
			this.tbHaslo = new System.Windows.Forms.TextBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bAnuluj = new System.Windows.Forms.Button();
			this.lLogin.Location = new System.Drawing.Point(12, 14);
			this.lLogin.Size = new System.Drawing.Size(60, 16);
			this.lLogin.Text = "Login :";
			this.lHaslo.Location = new System.Drawing.Point(12, 42);
			this.lHaslo.Size = new System.Drawing.Size(60, 16);
			this.lHaslo.Text = "Hasło :";
			this.tbLogin.Location = new System.Drawing.Point(80, 10);
			this.tbLogin.Name = "tbLogin";
			this.tbLogin.Size = new System.Drawing.Size(150, 20);
			this.tbHaslo.Location = new System.Drawing.Point(80, 38);
			this.tbHaslo.Name = "tbHaslo";
			this.tbHaslo.PasswordChar = '*';
			this.tbHaslo.Size = new System.Drawing.Size(150, 20);
			this.bOK.Location = new System.Drawing.Point(74, 70);
			this.bOK.Name = "bOK";
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAnuluj.Location = new System.Drawing.Point(155, 70);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Text = "Anuluj";
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bAnuluj;
			this.ClientSize = new System.Drawing.Size(244, 104);
			this.Controls.AddRange(new Control[]{lLogin,lHaslo,tbLogin,tbHaslo,bOK,bAnuluj});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Logowanie";
		}

		/// <summary>
		/// Zapamiętaj login i hasło
		/// </summary>
		private void bOK_Click(object sender, EventArgs e) {
			login=tbLogin.Text;
			password=tbHaslo.Text;
			// Setting DialogResult on a modal form closes it, which ends the ShowDialog call in
			// the constructor.
			DialogResult=DialogResult.OK;
		}
	}
}
