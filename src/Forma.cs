/*
 * Runs an administration window over a SQL Server database. Main sets shared DBHelper settings,
 * and the form's constructor asks for a login, puts it into the configured connection string and
 * opens the connection, closing itself if the test fails. The Kierunki, Role and Sale tabs load a
 * whole table into a DataSet, edit it in memory through the grid and text boxes, then send all
 * changes at once through DalcPulpit and optionally reload. The Użytkownik and Grupy tabs work on
 * Bec entity objects through Bec.Logic, running SelfCheck and Validate before each save. The SQL
 * tab runs typed queries and writes their rows and the server's info messages into tbLog.
 */
namespace Admin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Text;
	using System.IO;
	using System.Globalization;
	using Utils = ZalmeNix.Utils;
	using Data = ZalmeNix.Data;
	using Bec = ZalmeNix.Bec;
	/// <summary>
	/// Podstawowa forma
	/// </summary>
	public class Forma : System.Windows.Forms.Form	{
        #region System.Windows.Forms

		/// <summary>
		/// Dispose treats a non-null container as the sign that the form was built, and only then
		/// clears DalcPulpit and closes the shared DBHelper connection.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tpSQL;
		private System.Windows.Forms.GroupBox gbQuery;
		private System.Windows.Forms.GroupBox gbLog;
		private System.Windows.Forms.Panel LogTop;
		private System.Windows.Forms.Panel logFill;
		private System.Windows.Forms.Button bQueryRun;
		private System.Windows.Forms.Button bClearLog;
		private System.Windows.Forms.Button bZapiszLog;
		private System.Windows.Forms.Button bQuerySave;
		private System.Windows.Forms.Button bQueryOpen;
		private System.Windows.Forms.TextBox tbQuery;
		private System.Windows.Forms.TextBox tbLog;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpKierunki;
		private System.Windows.Forms.DataGrid dgKierunki;
		private System.Windows.Forms.Label lKierunkiIlosc;
		private System.Windows.Forms.Button bKierunkiDelete;
		private System.Windows.Forms.Label lKierunkiNowy;
		private System.Windows.Forms.TextBox tbKierunkiNowy;
		private System.Windows.Forms.Button bKierunkiSaveAll;
		private System.Windows.Forms.Button bKierunkiAdd;
		private System.Windows.Forms.Button bKierunkiCancel;
		private System.Windows.Forms.Button bKierunkiFind;
		private System.Windows.Forms.TextBox tbKierunkiFind;
		private System.Windows.Forms.Label lKierunkiFind;
		private System.Windows.Forms.Button bKierunkiRefresh;
		private System.Windows.Forms.TabPage tpRole;
		private System.Windows.Forms.DataGrid dgRole;
		private System.Windows.Forms.Label lRoleIlosc;
		private System.Windows.Forms.CheckBox cbKierunkiAuto;
		private System.Windows.Forms.CheckBox cbRoleAuto;
		private System.Windows.Forms.Label lRoleFind;
		private System.Windows.Forms.TextBox tbRoleFind;
		private System.Windows.Forms.Button bRoleFind;
		private System.Windows.Forms.Button bRoleCancel;
		private System.Windows.Forms.Button bRoleSaveAll;
		private System.Windows.Forms.Label lRoleNazwa;
		private System.Windows.Forms.TextBox tbRoleNowa;
		private System.Windows.Forms.Button bRoleDelete;
		private System.Windows.Forms.Button bRoleAdd;
		private System.Windows.Forms.TabPage tpUser;
		private System.Windows.Forms.Button bUserSave;
		private System.Windows.Forms.TextBox tbUserPrywatnyemail;
		private System.Windows.Forms.TextBox tbUserEmail;
		private System.Windows.Forms.TextBox tbUserNazwisko;
		private System.Windows.Forms.Label lUserEmail;
		private System.Windows.Forms.Label lUserNazwisko;
		private System.Windows.Forms.Label lUserHaslo;
		/// <summary>
		/// Its Tag records whether the shown ID came from a search (1) or was typed over since (0);
		/// bUserSave_Click refuses to save in the second case.
		/// </summary>
		private System.Windows.Forms.TextBox tbUserID;
		private System.Windows.Forms.Label lUserID;
		private System.Windows.Forms.Button bUserFindID;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private MaskEdit.NumberValidator ValidatorUserID;
		private System.Windows.Forms.TextBox tbUserHaslo;
		private System.Windows.Forms.ComboBox cbUserPlec;
		private System.Windows.Forms.Label lUserPlec;
		private System.Windows.Forms.TextBox tbUserDatalogowania;
		private System.Windows.Forms.Label lUserData;
		private System.Windows.Forms.Button bUserFindEmail;
		private System.Windows.Forms.TabPage tpSale;
		private System.Windows.Forms.DataGrid dgSale;
		private System.Windows.Forms.CheckBox cbSaleAuto;
		private System.Windows.Forms.Button bSaleRefresh;
		private System.Windows.Forms.Label lSaleIlosc;
		private System.Windows.Forms.Label lSaleName;
		private System.Windows.Forms.TextBox tbSaleName;
		private System.Windows.Forms.Button bSaleAdd;
		private System.Windows.Forms.Label lSaleNumer;
		private System.Windows.Forms.Label lSaleMiejsc;
		private System.Windows.Forms.Label lSalaOpiekun;
		private System.Windows.Forms.TextBox tbSaleNumer;
		private System.Windows.Forms.TextBox tbSaleMiejsc;
		private System.Windows.Forms.TextBox tbSaleOpiekun;
		private System.Windows.Forms.Label lSaleFind;
		private System.Windows.Forms.TextBox tbSaleFind;
		private System.Windows.Forms.Button bSaleFind;
		private System.Windows.Forms.Button bSaleCancel;
		private System.Windows.Forms.Button bSaleSave;
		private System.Windows.Forms.Button bSaleUsun;
		private MaskEdit.NumberValidator ValidatorNumerSali;
		private MaskEdit.NumberValidator ValidatorMiejsc;
		private System.Windows.Forms.TabPage tpGrupy;
		private System.Windows.Forms.DataGrid dgGrupy;
		private System.Windows.Forms.Label lUserPrivEmail;
		private System.Windows.Forms.DataGridTableStyle dgRoleStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dgRoleColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dgRoleColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dgRoleColumn3;
		private System.Windows.Forms.DataGridBoolColumn dgRoleColumn4;
		private System.Windows.Forms.DataGridBoolColumn dgRoleColumn5;
		private System.Windows.Forms.DataGridBoolColumn dgRoleColumn6;
		private System.Windows.Forms.DataGridBoolColumn dgRoleColumn7;
		private System.Windows.Forms.DataGridTableStyle dgKierunkiStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dgKierunkiColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dgKierunkiColumn2;
		private System.Windows.Forms.DataGridTableStyle dgSaleStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dgSaleColumn6;
		private System.Windows.Forms.DataGridTableStyle dgGrupyStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dgGrupyColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dgGrupyColumn2;
		private System.Windows.Forms.Button bGrupyRefresh;
		private System.Windows.Forms.ComboBox cbGrupySala;
		private System.Windows.Forms.Label lGrupySala;
		private System.Windows.Forms.Label lGrupyProwadzacy;
		private System.Windows.Forms.ComboBox cbGrupyProwadzacy;
		private System.Windows.Forms.Label lUserRola;
		private System.Windows.Forms.ComboBox cbUserRola;
		private System.Windows.Forms.Button bUserAdd;
		private System.Windows.Forms.Label lUserEmailUnikalny;
		private System.Windows.Forms.Button bGrupySave;
		private System.Windows.Forms.Button bRoleRefresh;

		#region Initialize
		/// <summary>
		/// Initialize Form
		/// </summary>
		public Forma() {
			InitializeComponent();
			// The log box starts with the same 100 prepared lines that the Czyść button restores.
			tbLog.Lines = Utils.formHelper.NewLogLines(100);
			System.Diagnostics.Debug.WriteLine("Logowanie "+DateTime.Now.ToString(ActualCulture));

			// The check gets the full name of the running assembly; any state other than Valid
			// only adds a debug hint to precompile the executable with ngen.exe.
			Utils.NativeState nImageState=Utils.formHelper.NativeAssemblyCheck(
				System.Reflection.Assembly.GetExecutingAssembly().FullName);
			if (nImageState != Utils.NativeState.Valid)
				System.Diagnostics.Debug.WriteLine("Zaleca się wykonanie: ngen.exe "+Application.ExecutablePath);

			// Pending window messages are handled before the login dialog is created.
			Application.DoEvents();

			// The loop test runs after an empty login has already become pulpit, so it is false
			// after the first pass and the dialog is shown once.
			do {
				new fLogin();
				// With no login typed in, the built-in pulpit account is used.
				if (fLogin.login.Length < 1) fLogin.login = "pulpit";
			}
			while (fLogin.login.Length < 1 && fLogin.password.Length < 1);
			// The connection string is read from the constr application setting, and its LOGIN and
			// PASS markers are replaced by what was typed at login.
			System.Configuration.AppSettingsReader config=new System.Configuration.AppSettingsReader();
			string connectionString=(string)config.GetValue("constr",typeof(string));
			connectionString=connectionString.Replace("LOGIN",fLogin.login);
			connectionString=connectionString.Replace("PASS",fLogin.password);

			// The connection is cast to SqlConnection so that the server's info messages, such as
			// PRINT output, reach OnInfoMessage and appear in tbLog; this cast assumes the factory
			// builds an SqlClient connection.
			Data.DBHelper.InitConnection(new Data.Sql2kFactory(),connectionString);
			((System.Data.SqlClient.SqlConnection)Data.DBHelper.connection).
				InfoMessage += new System.Data.SqlClient.SqlInfoMessageEventHandler(this.OnInfoMessage);
			// On a failed test the error is shown and the form is closed inside its own
			// constructor; Main checks IsDisposed before running it.
			if (!Data.DBHelper.TestConnection()) {
				Utils.formHelper.Error("Nie udało się połączyć z bazą danych");
				base.Close();
			}

			// Selects the first gender entry, so a new user starts with index 0, which the save
			// and add handlers map to 'm'.
			cbUserPlec.Text=(string)cbUserPlec.Items[0];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Database cleanup happens only on an explicit dispose with a built container, not on
			// a finalizer pass.
			if( disposing ) {
				if (components != null) {
					Data.DalcPulpit.Clear();
					Data.DBHelper.Close();
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Forma));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpKierunki = new System.Windows.Forms.TabPage();
			this.cbKierunkiAuto = new System.Windows.Forms.CheckBox();
			this.lKierunkiFind = new System.Windows.Forms.Label();
			this.tbKierunkiFind = new System.Windows.Forms.TextBox();
			this.bKierunkiFind = new System.Windows.Forms.Button();
			this.bKierunkiCancel = new System.Windows.Forms.Button();
			this.bKierunkiSaveAll = new System.Windows.Forms.Button();
			this.lKierunkiNowy = new System.Windows.Forms.Label();
			this.tbKierunkiNowy = new System.Windows.Forms.TextBox();
			this.bKierunkiDelete = new System.Windows.Forms.Button();
			this.bKierunkiAdd = new System.Windows.Forms.Button();
			this.lKierunkiIlosc = new System.Windows.Forms.Label();
			this.bKierunkiRefresh = new System.Windows.Forms.Button();
			this.dgKierunki = new System.Windows.Forms.DataGrid();
			this.dgKierunkiStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dgKierunkiColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgKierunkiColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tpGrupy = new System.Windows.Forms.TabPage();
			this.bGrupySave = new System.Windows.Forms.Button();
			this.lGrupyProwadzacy = new System.Windows.Forms.Label();
			this.cbGrupyProwadzacy = new System.Windows.Forms.ComboBox();
			this.lGrupySala = new System.Windows.Forms.Label();
			this.bGrupyRefresh = new System.Windows.Forms.Button();
			this.cbGrupySala = new System.Windows.Forms.ComboBox();
			this.dgGrupy = new System.Windows.Forms.DataGrid();
			this.dgGrupyStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dgGrupyColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgGrupyColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tpRole = new System.Windows.Forms.TabPage();
			this.cbRoleAuto = new System.Windows.Forms.CheckBox();
			this.lRoleFind = new System.Windows.Forms.Label();
			this.tbRoleFind = new System.Windows.Forms.TextBox();
			this.bRoleFind = new System.Windows.Forms.Button();
			this.bRoleCancel = new System.Windows.Forms.Button();
			this.bRoleSaveAll = new System.Windows.Forms.Button();
			this.lRoleNazwa = new System.Windows.Forms.Label();
			this.tbRoleNowa = new System.Windows.Forms.TextBox();
			this.bRoleDelete = new System.Windows.Forms.Button();
			this.bRoleAdd = new System.Windows.Forms.Button();
			this.lRoleIlosc = new System.Windows.Forms.Label();
			this.bRoleRefresh = new System.Windows.Forms.Button();
			this.dgRole = new System.Windows.Forms.DataGrid();
			this.dgRoleStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dgRoleColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgRoleColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgRoleColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgRoleColumn4 = new System.Windows.Forms.DataGridBoolColumn();
			this.dgRoleColumn5 = new System.Windows.Forms.DataGridBoolColumn();
			this.dgRoleColumn6 = new System.Windows.Forms.DataGridBoolColumn();
			this.dgRoleColumn7 = new System.Windows.Forms.DataGridBoolColumn();
			this.tpSale = new System.Windows.Forms.TabPage();
			this.lSaleFind = new System.Windows.Forms.Label();
			this.tbSaleFind = new System.Windows.Forms.TextBox();
			this.bSaleFind = new System.Windows.Forms.Button();
			this.bSaleCancel = new System.Windows.Forms.Button();
			this.bSaleSave = new System.Windows.Forms.Button();
			this.bSaleUsun = new System.Windows.Forms.Button();
			this.tbSaleOpiekun = new System.Windows.Forms.TextBox();
			this.tbSaleMiejsc = new System.Windows.Forms.TextBox();
			this.tbSaleNumer = new System.Windows.Forms.TextBox();
			this.lSalaOpiekun = new System.Windows.Forms.Label();
			this.lSaleMiejsc = new System.Windows.Forms.Label();
			this.lSaleNumer = new System.Windows.Forms.Label();
			this.lSaleName = new System.Windows.Forms.Label();
			this.tbSaleName = new System.Windows.Forms.TextBox();
			this.bSaleAdd = new System.Windows.Forms.Button();
			this.cbSaleAuto = new System.Windows.Forms.CheckBox();
			this.lSaleIlosc = new System.Windows.Forms.Label();
			this.bSaleRefresh = new System.Windows.Forms.Button();
			this.dgSale = new System.Windows.Forms.DataGrid();
			this.dgSaleStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dgSaleColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgSaleColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgSaleColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgSaleColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgSaleColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgSaleColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tpUser = new System.Windows.Forms.TabPage();
			this.lUserEmailUnikalny = new System.Windows.Forms.Label();
			this.bUserAdd = new System.Windows.Forms.Button();
			this.lUserRola = new System.Windows.Forms.Label();
			this.cbUserRola = new System.Windows.Forms.ComboBox();
			this.bUserFindEmail = new System.Windows.Forms.Button();
			this.lUserData = new System.Windows.Forms.Label();
			this.tbUserDatalogowania = new System.Windows.Forms.TextBox();
			this.lUserPlec = new System.Windows.Forms.Label();
			this.cbUserPlec = new System.Windows.Forms.ComboBox();
			this.bUserFindID = new System.Windows.Forms.Button();
			this.lUserID = new System.Windows.Forms.Label();
			this.tbUserID = new System.Windows.Forms.TextBox();
			this.lUserHaslo = new System.Windows.Forms.Label();
			this.lUserNazwisko = new System.Windows.Forms.Label();
			this.lUserPrivEmail = new System.Windows.Forms.Label();
			this.lUserEmail = new System.Windows.Forms.Label();
			this.tbUserHaslo = new System.Windows.Forms.TextBox();
			this.tbUserNazwisko = new System.Windows.Forms.TextBox();
			this.tbUserEmail = new System.Windows.Forms.TextBox();
			this.tbUserPrywatnyemail = new System.Windows.Forms.TextBox();
			this.bUserSave = new System.Windows.Forms.Button();
			this.tpSQL = new System.Windows.Forms.TabPage();
			this.gbLog = new System.Windows.Forms.GroupBox();
			this.logFill = new System.Windows.Forms.Panel();
			this.tbLog = new System.Windows.Forms.TextBox();
			this.LogTop = new System.Windows.Forms.Panel();
			this.bZapiszLog = new System.Windows.Forms.Button();
			this.bClearLog = new System.Windows.Forms.Button();
			this.gbQuery = new System.Windows.Forms.GroupBox();
			this.bQueryOpen = new System.Windows.Forms.Button();
			this.bQuerySave = new System.Windows.Forms.Button();
			this.bQueryRun = new System.Windows.Forms.Button();
			this.tbQuery = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.ValidatorUserID = new MaskEdit.NumberValidator(this.components);
			this.ValidatorNumerSali = new MaskEdit.NumberValidator(this.components);
			this.ValidatorMiejsc = new MaskEdit.NumberValidator(this.components);
			this.tabControl.SuspendLayout();
			this.tpKierunki.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgKierunki)).BeginInit();
			this.tpGrupy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgGrupy)).BeginInit();
			this.tpRole.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgRole)).BeginInit();
			this.tpSale.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSale)).BeginInit();
			this.tpUser.SuspendLayout();
			this.tpSQL.SuspendLayout();
			this.gbLog.SuspendLayout();
			this.logFill.SuspendLayout();
			this.LogTop.SuspendLayout();
			this.gbQuery.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpKierunki);
			this.tabControl.Controls.Add(this.tpRole);
			this.tabControl.Controls.Add(this.tpSale);
			this.tabControl.Controls.Add(this.tpGrupy);
			this.tabControl.Controls.Add(this.tpUser);
			this.tabControl.Controls.Add(this.tpSQL);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(492, 441);
			this.tabControl.TabIndex = 0;
			// 
			// tpKierunki
			// 
			this.tpKierunki.Controls.Add(this.cbKierunkiAuto);
			this.tpKierunki.Controls.Add(this.lKierunkiFind);
			this.tpKierunki.Controls.Add(this.tbKierunkiFind);
			this.tpKierunki.Controls.Add(this.bKierunkiFind);
			this.tpKierunki.Controls.Add(this.bKierunkiCancel);
			this.tpKierunki.Controls.Add(this.bKierunkiSaveAll);
			this.tpKierunki.Controls.Add(this.lKierunkiNowy);
			this.tpKierunki.Controls.Add(this.tbKierunkiNowy);
			this.tpKierunki.Controls.Add(this.bKierunkiDelete);
			this.tpKierunki.Controls.Add(this.bKierunkiAdd);
			this.tpKierunki.Controls.Add(this.lKierunkiIlosc);
			this.tpKierunki.Controls.Add(this.bKierunkiRefresh);
			this.tpKierunki.Controls.Add(this.dgKierunki);
			this.tpKierunki.Location = new System.Drawing.Point(4, 22);
			this.tpKierunki.Name = "tpKierunki";
			this.tpKierunki.Size = new System.Drawing.Size(484, 415);
			this.tpKierunki.TabIndex = 0;
			this.tpKierunki.Text = "Kierunki";
			// 
			// cbKierunkiAuto
			// 
			this.cbKierunkiAuto.Checked = true;
			this.cbKierunkiAuto.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbKierunkiAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbKierunkiAuto.Location = new System.Drawing.Point(296, 268);
			this.cbKierunkiAuto.Name = "cbKierunkiAuto";
			this.cbKierunkiAuto.Size = new System.Drawing.Size(152, 16);
			this.cbKierunkiAuto.TabIndex = 9;
			this.cbKierunkiAuto.TabStop = false;
			this.cbKierunkiAuto.Text = "Automatycznie odświeżaj";
			// 
			// lKierunkiFind
			// 
			this.lKierunkiFind.AutoSize = true;
			this.lKierunkiFind.Location = new System.Drawing.Point(6, 364);
			this.lKierunkiFind.Name = "lKierunkiFind";
			this.lKierunkiFind.Size = new System.Drawing.Size(98, 16);
			this.lKierunkiFind.TabIndex = 15;
			this.lKierunkiFind.Text = "Znajdź po nazwie :";
			// 
			// tbKierunkiFind
			// 
			this.tbKierunkiFind.Location = new System.Drawing.Point(118, 360);
			this.tbKierunkiFind.Name = "tbKierunkiFind";
			this.tbKierunkiFind.Size = new System.Drawing.Size(166, 20);
			this.tbKierunkiFind.TabIndex = 7;
			this.tbKierunkiFind.Text = "";
			// 
			// bKierunkiFind
			// 
			this.bKierunkiFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiFind.Location = new System.Drawing.Point(304, 358);
			this.bKierunkiFind.Name = "bKierunkiFind";
			this.bKierunkiFind.TabIndex = 8;
			this.bKierunkiFind.Text = "Szukaj";
			this.bKierunkiFind.Click += new System.EventHandler(this.bKierunkiFind_Click);
			// 
			// bKierunkiCancel
			// 
			this.bKierunkiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiCancel.Location = new System.Drawing.Point(304, 324);
			this.bKierunkiCancel.Name = "bKierunkiCancel";
			this.bKierunkiCancel.Size = new System.Drawing.Size(138, 23);
			this.bKierunkiCancel.TabIndex = 6;
			this.bKierunkiCancel.Text = "Anuluj ostatnie zmiany";
			this.bKierunkiCancel.Click += new System.EventHandler(this.bKierunkiCancel_Click);
			// 
			// bKierunkiSaveAll
			// 
			this.bKierunkiSaveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiSaveAll.Location = new System.Drawing.Point(130, 324);
			this.bKierunkiSaveAll.Name = "bKierunkiSaveAll";
			this.bKierunkiSaveAll.Size = new System.Drawing.Size(154, 23);
			this.bKierunkiSaveAll.TabIndex = 5;
			this.bKierunkiSaveAll.Text = "Zapisz wszystkie zmienione";
			this.bKierunkiSaveAll.Click += new System.EventHandler(this.bKierunkiSaveAll_Click);
			// 
			// lKierunkiNowy
			// 
			this.lKierunkiNowy.AutoSize = true;
			this.lKierunkiNowy.Location = new System.Drawing.Point(6, 296);
			this.lKierunkiNowy.Name = "lKierunkiNowy";
			this.lKierunkiNowy.Size = new System.Drawing.Size(85, 16);
			this.lKierunkiNowy.TabIndex = 10;
			this.lKierunkiNowy.Text = "Nowy kierunek :";
			this.lKierunkiNowy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbKierunkiNowy
			// 
			this.tbKierunkiNowy.Location = new System.Drawing.Point(104, 292);
			this.tbKierunkiNowy.Name = "tbKierunkiNowy";
			this.tbKierunkiNowy.Size = new System.Drawing.Size(180, 20);
			this.tbKierunkiNowy.TabIndex = 2;
			this.tbKierunkiNowy.Text = "";
			this.tbKierunkiNowy.Validating += new System.ComponentModel.CancelEventHandler(this.tbKierunkiNowy_Validating);
			// 
			// bKierunkiDelete
			// 
			this.bKierunkiDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiDelete.Location = new System.Drawing.Point(8, 324);
			this.bKierunkiDelete.Name = "bKierunkiDelete";
			this.bKierunkiDelete.Size = new System.Drawing.Size(86, 23);
			this.bKierunkiDelete.TabIndex = 4;
			this.bKierunkiDelete.Text = "Usuń wybrany";
			this.bKierunkiDelete.Click += new System.EventHandler(this.bKierunkiDelete_Click);
			// 
			// bKierunkiAdd
			// 
			this.bKierunkiAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiAdd.Location = new System.Drawing.Point(304, 290);
			this.bKierunkiAdd.Name = "bKierunkiAdd";
			this.bKierunkiAdd.TabIndex = 3;
			this.bKierunkiAdd.Text = "Dodaj";
			this.bKierunkiAdd.Click += new System.EventHandler(this.bKierunkiAdd_Click);
			// 
			// lKierunkiIlosc
			// 
			this.lKierunkiIlosc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lKierunkiIlosc.Location = new System.Drawing.Point(104, 268);
			this.lKierunkiIlosc.Name = "lKierunkiIlosc";
			this.lKierunkiIlosc.Size = new System.Drawing.Size(100, 16);
			this.lKierunkiIlosc.TabIndex = 2;
			this.lKierunkiIlosc.Text = "Ilość : 0";
			this.lKierunkiIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bKierunkiRefresh
			// 
			this.bKierunkiRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bKierunkiRefresh.Location = new System.Drawing.Point(8, 264);
			this.bKierunkiRefresh.Name = "bKierunkiRefresh";
			this.bKierunkiRefresh.TabIndex = 1;
			this.bKierunkiRefresh.Text = "Odśwież";
			this.bKierunkiRefresh.Click += new System.EventHandler(this.bKierunkiRefresh_Click);
			// 
			// dgKierunki
			// 
			this.dgKierunki.CaptionText = "Kierunki";
			this.dgKierunki.DataMember = "";
			this.dgKierunki.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgKierunki.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgKierunki.Location = new System.Drawing.Point(0, 0);
			this.dgKierunki.Name = "dgKierunki";
			this.dgKierunki.Size = new System.Drawing.Size(484, 256);
			this.dgKierunki.TabIndex = 0;
			this.dgKierunki.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									this.dgKierunkiStyle});
			this.dgKierunki.Navigate += new System.Windows.Forms.NavigateEventHandler(this.dgKierunki_Navigate);
			// 
			// dgKierunkiStyle
			// 
			this.dgKierunkiStyle.AlternatingBackColor = System.Drawing.Color.Silver;
			this.dgKierunkiStyle.BackColor = System.Drawing.Color.White;
			this.dgKierunkiStyle.DataGrid = this.dgKierunki;
			this.dgKierunkiStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											  this.dgKierunkiColumn1,
																											  this.dgKierunkiColumn2});
			this.dgKierunkiStyle.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dgKierunkiStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.dgKierunkiStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgKierunkiStyle.MappingName = "Kierunki";
			this.dgKierunkiStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			// 
			// dgKierunkiColumn1
			// 
			this.dgKierunkiColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgKierunkiColumn1.Format = "";
			this.dgKierunkiColumn1.FormatInfo = null;
			this.dgKierunkiColumn1.HeaderText = "ID";
			this.dgKierunkiColumn1.MappingName = "ID";
			this.dgKierunkiColumn1.ReadOnly = true;
			this.dgKierunkiColumn1.Width = 75;
			// 
			// dgKierunkiColumn2
			// 
			this.dgKierunkiColumn2.Format = "";
			this.dgKierunkiColumn2.FormatInfo = null;
			this.dgKierunkiColumn2.HeaderText = "Nazwa";
			this.dgKierunkiColumn2.MappingName = "nazwa";
			this.dgKierunkiColumn2.Width = 75;
			// 
			// tpGrupy
			// 
			this.tpGrupy.Controls.Add(this.bGrupySave);
			this.tpGrupy.Controls.Add(this.lGrupyProwadzacy);
			this.tpGrupy.Controls.Add(this.cbGrupyProwadzacy);
			this.tpGrupy.Controls.Add(this.lGrupySala);
			this.tpGrupy.Controls.Add(this.bGrupyRefresh);
			this.tpGrupy.Controls.Add(this.cbGrupySala);
			this.tpGrupy.Controls.Add(this.dgGrupy);
			this.tpGrupy.Location = new System.Drawing.Point(4, 22);
			this.tpGrupy.Name = "tpGrupy";
			this.tpGrupy.Size = new System.Drawing.Size(484, 415);
			this.tpGrupy.TabIndex = 5;
			this.tpGrupy.Text = "Grupy";
			// 
			// bGrupySave
			// 
			this.bGrupySave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bGrupySave.Location = new System.Drawing.Point(376, 92);
			this.bGrupySave.Name = "bGrupySave";
			this.bGrupySave.Size = new System.Drawing.Size(88, 23);
			this.bGrupySave.TabIndex = 8;
			this.bGrupySave.Text = "Zapisz zmiany";
			this.bGrupySave.Click += new System.EventHandler(this.bGrupySave_Click);
			// 
			// lGrupyProwadzacy
			// 
			this.lGrupyProwadzacy.AutoSize = true;
			this.lGrupyProwadzacy.Location = new System.Drawing.Point(224, 68);
			this.lGrupyProwadzacy.Name = "lGrupyProwadzacy";
			this.lGrupyProwadzacy.Size = new System.Drawing.Size(72, 16);
			this.lGrupyProwadzacy.TabIndex = 7;
			this.lGrupyProwadzacy.Text = "Prowadzący :";
			// 
			// cbGrupyProwadzacy
			// 
			this.cbGrupyProwadzacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGrupyProwadzacy.Location = new System.Drawing.Point(300, 64);
			this.cbGrupyProwadzacy.Name = "cbGrupyProwadzacy";
			this.cbGrupyProwadzacy.Size = new System.Drawing.Size(164, 21);
			this.cbGrupyProwadzacy.TabIndex = 6;
			// 
			// lGrupySala
			// 
			this.lGrupySala.AutoSize = true;
			this.lGrupySala.Location = new System.Drawing.Point(224, 40);
			this.lGrupySala.Name = "lGrupySala";
			this.lGrupySala.Size = new System.Drawing.Size(33, 16);
			this.lGrupySala.TabIndex = 5;
			this.lGrupySala.Text = "Sala :";
			// 
			// bGrupyRefresh
			// 
			this.bGrupyRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bGrupyRefresh.Location = new System.Drawing.Point(224, 4);
			this.bGrupyRefresh.Name = "bGrupyRefresh";
			this.bGrupyRefresh.TabIndex = 4;
			this.bGrupyRefresh.Text = "Odśwież";
			this.bGrupyRefresh.Click += new System.EventHandler(this.bGrupyRefresh_Click);
			// 
			// cbGrupySala
			// 
			this.cbGrupySala.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGrupySala.Location = new System.Drawing.Point(300, 36);
			this.cbGrupySala.Name = "cbGrupySala";
			this.cbGrupySala.Size = new System.Drawing.Size(164, 21);
			this.cbGrupySala.TabIndex = 3;
			// 
			// dgGrupy
			// 
			this.dgGrupy.CaptionText = "Grupy";
			this.dgGrupy.DataMember = "";
			this.dgGrupy.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgGrupy.Location = new System.Drawing.Point(0, 0);
			this.dgGrupy.Name = "dgGrupy";
			this.dgGrupy.Size = new System.Drawing.Size(216, 256);
			this.dgGrupy.TabIndex = 2;
			this.dgGrupy.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								this.dgGrupyStyle});
			this.dgGrupy.CurrentCellChanged += new System.EventHandler(this.dgGrupy_CurrentCellChanged);
			// 
			// dgGrupyStyle
			// 
			this.dgGrupyStyle.AlternatingBackColor = System.Drawing.Color.Silver;
			this.dgGrupyStyle.BackColor = System.Drawing.Color.White;
			this.dgGrupyStyle.DataGrid = this.dgGrupy;
			this.dgGrupyStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											this.dgGrupyColumn1,
																											this.dgGrupyColumn2});
			this.dgGrupyStyle.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dgGrupyStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.dgGrupyStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgGrupyStyle.MappingName = "Grupa[]";
			this.dgGrupyStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			// 
			// dgGrupyColumn1
			// 
			this.dgGrupyColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgGrupyColumn1.Format = "";
			this.dgGrupyColumn1.FormatInfo = null;
			this.dgGrupyColumn1.HeaderText = "ID";
			this.dgGrupyColumn1.MappingName = "ID";
			this.dgGrupyColumn1.ReadOnly = true;
			this.dgGrupyColumn1.Width = 75;
			// 
			// dgGrupyColumn2
			// 
			this.dgGrupyColumn2.Format = "";
			this.dgGrupyColumn2.FormatInfo = null;
			this.dgGrupyColumn2.HeaderText = "Nazwa";
			this.dgGrupyColumn2.MappingName = "nazwa";
			this.dgGrupyColumn2.Width = 75;
			// 
			// tpRole
			// 
			this.tpRole.Controls.Add(this.cbRoleAuto);
			this.tpRole.Controls.Add(this.lRoleFind);
			this.tpRole.Controls.Add(this.tbRoleFind);
			this.tpRole.Controls.Add(this.bRoleFind);
			this.tpRole.Controls.Add(this.bRoleCancel);
			this.tpRole.Controls.Add(this.bRoleSaveAll);
			this.tpRole.Controls.Add(this.lRoleNazwa);
			this.tpRole.Controls.Add(this.tbRoleNowa);
			this.tpRole.Controls.Add(this.bRoleDelete);
			this.tpRole.Controls.Add(this.bRoleAdd);
			this.tpRole.Controls.Add(this.lRoleIlosc);
			this.tpRole.Controls.Add(this.bRoleRefresh);
			this.tpRole.Controls.Add(this.dgRole);
			this.tpRole.Location = new System.Drawing.Point(4, 22);
			this.tpRole.Name = "tpRole";
			this.tpRole.Size = new System.Drawing.Size(484, 415);
			this.tpRole.TabIndex = 1;
			this.tpRole.Text = "Role";
			// 
			// cbRoleAuto
			// 
			this.cbRoleAuto.Checked = true;
			this.cbRoleAuto.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRoleAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbRoleAuto.Location = new System.Drawing.Point(296, 268);
			this.cbRoleAuto.Name = "cbRoleAuto";
			this.cbRoleAuto.Size = new System.Drawing.Size(152, 16);
			this.cbRoleAuto.TabIndex = 9;
			this.cbRoleAuto.TabStop = false;
			this.cbRoleAuto.Text = "Automatycznie odświeżaj";
			// 
			// lRoleFind
			// 
			this.lRoleFind.AutoSize = true;
			this.lRoleFind.Location = new System.Drawing.Point(6, 364);
			this.lRoleFind.Name = "lRoleFind";
			this.lRoleFind.Size = new System.Drawing.Size(98, 16);
			this.lRoleFind.TabIndex = 25;
			this.lRoleFind.Text = "Znajdź po nazwie :";
			// 
			// tbRoleFind
			// 
			this.tbRoleFind.Location = new System.Drawing.Point(118, 360);
			this.tbRoleFind.Name = "tbRoleFind";
			this.tbRoleFind.Size = new System.Drawing.Size(166, 20);
			this.tbRoleFind.TabIndex = 7;
			this.tbRoleFind.Text = "";
			// 
			// bRoleFind
			// 
			this.bRoleFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleFind.Location = new System.Drawing.Point(304, 358);
			this.bRoleFind.Name = "bRoleFind";
			this.bRoleFind.TabIndex = 8;
			this.bRoleFind.Text = "Szukaj";
			this.bRoleFind.Click += new System.EventHandler(this.bRoleFind_Click);
			// 
			// bRoleCancel
			// 
			this.bRoleCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleCancel.Location = new System.Drawing.Point(304, 324);
			this.bRoleCancel.Name = "bRoleCancel";
			this.bRoleCancel.Size = new System.Drawing.Size(138, 23);
			this.bRoleCancel.TabIndex = 6;
			this.bRoleCancel.Text = "Anuluj ostatnie zmiany";
			this.bRoleCancel.Click += new System.EventHandler(this.bRoleCancel_Click);
			// 
			// bRoleSaveAll
			// 
			this.bRoleSaveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleSaveAll.Location = new System.Drawing.Point(130, 324);
			this.bRoleSaveAll.Name = "bRoleSaveAll";
			this.bRoleSaveAll.Size = new System.Drawing.Size(154, 23);
			this.bRoleSaveAll.TabIndex = 5;
			this.bRoleSaveAll.Text = "Zapisz wszystkie zmienione";
			this.bRoleSaveAll.Click += new System.EventHandler(this.bRoleSaveAll_Click);
			// 
			// lRoleNazwa
			// 
			this.lRoleNazwa.AutoSize = true;
			this.lRoleNazwa.Location = new System.Drawing.Point(6, 296);
			this.lRoleNazwa.Name = "lRoleNazwa";
			this.lRoleNazwa.Size = new System.Drawing.Size(61, 16);
			this.lRoleNazwa.TabIndex = 20;
			this.lRoleNazwa.Text = "Nowa rola :";
			this.lRoleNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbRoleNowa
			// 
			this.tbRoleNowa.Location = new System.Drawing.Point(104, 292);
			this.tbRoleNowa.Name = "tbRoleNowa";
			this.tbRoleNowa.Size = new System.Drawing.Size(180, 20);
			this.tbRoleNowa.TabIndex = 2;
			this.tbRoleNowa.Text = "";
			this.tbRoleNowa.Validating += new System.ComponentModel.CancelEventHandler(this.tbRoleNowa_Validating);
			// 
			// bRoleDelete
			// 
			this.bRoleDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleDelete.Location = new System.Drawing.Point(8, 324);
			this.bRoleDelete.Name = "bRoleDelete";
			this.bRoleDelete.Size = new System.Drawing.Size(86, 23);
			this.bRoleDelete.TabIndex = 4;
			this.bRoleDelete.Text = "Usuń wybrany";
			this.bRoleDelete.Click += new System.EventHandler(this.bRoleDelete_Click);
			// 
			// bRoleAdd
			// 
			this.bRoleAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleAdd.Location = new System.Drawing.Point(304, 290);
			this.bRoleAdd.Name = "bRoleAdd";
			this.bRoleAdd.TabIndex = 3;
			this.bRoleAdd.Text = "Dodaj";
			this.bRoleAdd.Click += new System.EventHandler(this.bRoleAdd_Click);
			// 
			// lRoleIlosc
			// 
			this.lRoleIlosc.AutoSize = true;
			this.lRoleIlosc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lRoleIlosc.Location = new System.Drawing.Point(104, 268);
			this.lRoleIlosc.Name = "lRoleIlosc";
			this.lRoleIlosc.Size = new System.Drawing.Size(43, 16);
			this.lRoleIlosc.TabIndex = 3;
			this.lRoleIlosc.Text = "Ilość : 0";
			this.lRoleIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bRoleRefresh
			// 
			this.bRoleRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bRoleRefresh.Location = new System.Drawing.Point(8, 264);
			this.bRoleRefresh.Name = "bRoleRefresh";
			this.bRoleRefresh.TabIndex = 1;
			this.bRoleRefresh.Text = "Odśwież";
			this.bRoleRefresh.Click += new System.EventHandler(this.bRoleRefresh_Click);
			// 
			// dgRole
			// 
			this.dgRole.CaptionText = "Role użytkowników";
			this.dgRole.DataMember = "";
			this.dgRole.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgRole.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgRole.Location = new System.Drawing.Point(0, 0);
			this.dgRole.Name = "dgRole";
			this.dgRole.Size = new System.Drawing.Size(484, 256);
			this.dgRole.TabIndex = 0;
			this.dgRole.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								this.dgRoleStyle});
			// 
			// dgRoleStyle
			// 
			this.dgRoleStyle.AlternatingBackColor = System.Drawing.Color.Silver;
			this.dgRoleStyle.BackColor = System.Drawing.Color.White;
			this.dgRoleStyle.DataGrid = this.dgRole;
			this.dgRoleStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																										  this.dgRoleColumn1,
																										  this.dgRoleColumn2,
																										  this.dgRoleColumn3,
																										  this.dgRoleColumn4,
																										  this.dgRoleColumn5,
																										  this.dgRoleColumn6,
																										  this.dgRoleColumn7});
			this.dgRoleStyle.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dgRoleStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.dgRoleStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgRoleStyle.MappingName = "Role";
			this.dgRoleStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			// 
			// dgRoleColumn1
			// 
			this.dgRoleColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgRoleColumn1.Format = "";
			this.dgRoleColumn1.FormatInfo = null;
			this.dgRoleColumn1.HeaderText = "ID";
			this.dgRoleColumn1.MappingName = "ID";
			this.dgRoleColumn1.ReadOnly = true;
			this.dgRoleColumn1.Width = 75;
			// 
			// dgRoleColumn2
			// 
			this.dgRoleColumn2.Format = "";
			this.dgRoleColumn2.FormatInfo = null;
			this.dgRoleColumn2.HeaderText = "Nazwa";
			this.dgRoleColumn2.MappingName = "nazwa";
			this.dgRoleColumn2.ReadOnly = true;
			this.dgRoleColumn2.Width = 75;
			// 
			// dgRoleColumn3
			// 
			this.dgRoleColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgRoleColumn3.Format = "";
			this.dgRoleColumn3.FormatInfo = null;
			this.dgRoleColumn3.HeaderText = "Quota";
			this.dgRoleColumn3.MappingName = "quotaMB";
			this.dgRoleColumn3.Width = 75;
			// 
			// dgRoleColumn4
			// 
			this.dgRoleColumn4.FalseValue = false;
			this.dgRoleColumn4.HeaderText = "Prowadzący";
			this.dgRoleColumn4.MappingName = "prowadzacy";
			this.dgRoleColumn4.NullValue = ((object)(resources.GetObject("dgRoleColumn4.NullValue")));
			this.dgRoleColumn4.TrueValue = true;
			this.dgRoleColumn4.Width = 75;
			// 
			// dgRoleColumn5
			// 
			this.dgRoleColumn5.FalseValue = false;
			this.dgRoleColumn5.HeaderText = "Student";
			this.dgRoleColumn5.MappingName = "student";
			this.dgRoleColumn5.NullValue = ((object)(resources.GetObject("dgRoleColumn5.NullValue")));
			this.dgRoleColumn5.TrueValue = true;
			this.dgRoleColumn5.Width = 75;
			// 
			// dgRoleColumn6
			// 
			this.dgRoleColumn6.FalseValue = false;
			this.dgRoleColumn6.HeaderText = "Podyplomowy";
			this.dgRoleColumn6.MappingName = "podyplomowy";
			this.dgRoleColumn6.NullValue = ((object)(resources.GetObject("dgRoleColumn6.NullValue")));
			this.dgRoleColumn6.TrueValue = true;
			this.dgRoleColumn6.Width = 75;
			// 
			// dgRoleColumn7
			// 
			this.dgRoleColumn7.FalseValue = false;
			this.dgRoleColumn7.HeaderText = "Wieczorowy";
			this.dgRoleColumn7.MappingName = "wieczorowy";
			this.dgRoleColumn7.NullValue = ((object)(resources.GetObject("dgRoleColumn7.NullValue")));
			this.dgRoleColumn7.TrueValue = true;
			this.dgRoleColumn7.Width = 75;
			// 
			// tpSale
			// 
			this.tpSale.Controls.Add(this.lSaleFind);
			this.tpSale.Controls.Add(this.tbSaleFind);
			this.tpSale.Controls.Add(this.bSaleFind);
			this.tpSale.Controls.Add(this.bSaleCancel);
			this.tpSale.Controls.Add(this.bSaleSave);
			this.tpSale.Controls.Add(this.bSaleUsun);
			this.tpSale.Controls.Add(this.tbSaleOpiekun);
			this.tpSale.Controls.Add(this.tbSaleMiejsc);
			this.tpSale.Controls.Add(this.tbSaleNumer);
			this.tpSale.Controls.Add(this.lSalaOpiekun);
			this.tpSale.Controls.Add(this.lSaleMiejsc);
			this.tpSale.Controls.Add(this.lSaleNumer);
			this.tpSale.Controls.Add(this.lSaleName);
			this.tpSale.Controls.Add(this.tbSaleName);
			this.tpSale.Controls.Add(this.bSaleAdd);
			this.tpSale.Controls.Add(this.cbSaleAuto);
			this.tpSale.Controls.Add(this.lSaleIlosc);
			this.tpSale.Controls.Add(this.bSaleRefresh);
			this.tpSale.Controls.Add(this.dgSale);
			this.tpSale.Location = new System.Drawing.Point(4, 22);
			this.tpSale.Name = "tpSale";
			this.tpSale.Size = new System.Drawing.Size(484, 415);
			this.tpSale.TabIndex = 4;
			this.tpSale.Text = "Sale";
			// 
			// lSaleFind
			// 
			this.lSaleFind.AutoSize = true;
			this.lSaleFind.Location = new System.Drawing.Point(6, 386);
			this.lSaleFind.Name = "lSaleFind";
			this.lSaleFind.Size = new System.Drawing.Size(98, 16);
			this.lSaleFind.TabIndex = 32;
			this.lSaleFind.Text = "Znajdź po nazwie :";
			// 
			// tbSaleFind
			// 
			this.tbSaleFind.Location = new System.Drawing.Point(118, 382);
			this.tbSaleFind.Name = "tbSaleFind";
			this.tbSaleFind.Size = new System.Drawing.Size(166, 20);
			this.tbSaleFind.TabIndex = 12;
			this.tbSaleFind.Text = "";
			// 
			// bSaleFind
			// 
			this.bSaleFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleFind.Location = new System.Drawing.Point(304, 380);
			this.bSaleFind.Name = "bSaleFind";
			this.bSaleFind.TabIndex = 13;
			this.bSaleFind.Text = "Szukaj";
			this.bSaleFind.Click += new System.EventHandler(this.bSaleFind_Click);
			// 
			// bSaleCancel
			// 
			this.bSaleCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleCancel.Location = new System.Drawing.Point(304, 346);
			this.bSaleCancel.Name = "bSaleCancel";
			this.bSaleCancel.Size = new System.Drawing.Size(138, 23);
			this.bSaleCancel.TabIndex = 11;
			this.bSaleCancel.Text = "Anuluj ostatnie zmiany";
			this.bSaleCancel.Click += new System.EventHandler(this.bSaleCancel_Click);
			// 
			// bSaleSave
			// 
			this.bSaleSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleSave.Location = new System.Drawing.Point(130, 346);
			this.bSaleSave.Name = "bSaleSave";
			this.bSaleSave.Size = new System.Drawing.Size(154, 23);
			this.bSaleSave.TabIndex = 10;
			this.bSaleSave.Text = "Zapisz wszystkie zmienione";
			this.bSaleSave.Click += new System.EventHandler(this.bSaleSave_Click);
			// 
			// bSaleUsun
			// 
			this.bSaleUsun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleUsun.Location = new System.Drawing.Point(8, 346);
			this.bSaleUsun.Name = "bSaleUsun";
			this.bSaleUsun.Size = new System.Drawing.Size(86, 23);
			this.bSaleUsun.TabIndex = 9;
			this.bSaleUsun.Text = "Usuń wybrany";
			this.bSaleUsun.Click += new System.EventHandler(this.bSaleUsun_Click);
			// 
			// tbSaleOpiekun
			// 
			this.tbSaleOpiekun.Location = new System.Drawing.Point(76, 316);
			this.tbSaleOpiekun.Name = "tbSaleOpiekun";
			this.tbSaleOpiekun.Size = new System.Drawing.Size(134, 20);
			this.tbSaleOpiekun.TabIndex = 6;
			this.tbSaleOpiekun.Text = "";
			this.tbSaleOpiekun.Validating += new System.ComponentModel.CancelEventHandler(this.tbSaleOpiekun_Validating);
			// 
			// tbSaleMiejsc
			// 
			this.tbSaleMiejsc.Location = new System.Drawing.Point(284, 316);
			this.tbSaleMiejsc.Name = "tbSaleMiejsc";
			this.tbSaleMiejsc.Size = new System.Drawing.Size(44, 20);
			this.tbSaleMiejsc.TabIndex = 7;
			this.tbSaleMiejsc.Text = "16";
			// 
			// tbSaleNumer
			// 
			this.tbSaleNumer.Location = new System.Drawing.Point(284, 292);
			this.tbSaleNumer.Name = "tbSaleNumer";
			this.tbSaleNumer.Size = new System.Drawing.Size(44, 20);
			this.tbSaleNumer.TabIndex = 5;
			this.tbSaleNumer.Text = "1";
			// 
			// lSalaOpiekun
			// 
			this.lSalaOpiekun.AutoSize = true;
			this.lSalaOpiekun.Location = new System.Drawing.Point(16, 318);
			this.lSalaOpiekun.Name = "lSalaOpiekun";
			this.lSalaOpiekun.Size = new System.Drawing.Size(53, 16);
			this.lSalaOpiekun.TabIndex = 26;
			this.lSalaOpiekun.Text = "Opiekun :";
			this.lSalaOpiekun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lSaleMiejsc
			// 
			this.lSaleMiejsc.AutoSize = true;
			this.lSaleMiejsc.Location = new System.Drawing.Point(236, 318);
			this.lSaleMiejsc.Name = "lSaleMiejsc";
			this.lSaleMiejsc.Size = new System.Drawing.Size(43, 16);
			this.lSaleMiejsc.TabIndex = 25;
			this.lSaleMiejsc.Text = "Miejsc :";
			this.lSaleMiejsc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lSaleNumer
			// 
			this.lSaleNumer.AutoSize = true;
			this.lSaleNumer.Location = new System.Drawing.Point(236, 296);
			this.lSaleNumer.Name = "lSaleNumer";
			this.lSaleNumer.Size = new System.Drawing.Size(44, 16);
			this.lSaleNumer.TabIndex = 24;
			this.lSaleNumer.Text = "Numer :";
			this.lSaleNumer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lSaleName
			// 
			this.lSaleName.AutoSize = true;
			this.lSaleName.Location = new System.Drawing.Point(6, 296);
			this.lSaleName.Name = "lSaleName";
			this.lSaleName.Size = new System.Drawing.Size(63, 16);
			this.lSaleName.TabIndex = 23;
			this.lSaleName.Text = "Nowa sala :";
			this.lSaleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbSaleName
			// 
			this.tbSaleName.Location = new System.Drawing.Point(76, 292);
			this.tbSaleName.Name = "tbSaleName";
			this.tbSaleName.Size = new System.Drawing.Size(134, 20);
			this.tbSaleName.TabIndex = 4;
			this.tbSaleName.Text = "";
			this.tbSaleName.Validating += new System.ComponentModel.CancelEventHandler(this.tbSaleName_Validating);
			// 
			// bSaleAdd
			// 
			this.bSaleAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleAdd.Location = new System.Drawing.Point(340, 292);
			this.bSaleAdd.Name = "bSaleAdd";
			this.bSaleAdd.TabIndex = 8;
			this.bSaleAdd.Text = "Dodaj";
			this.bSaleAdd.Click += new System.EventHandler(this.bSaleAdd_Click);
			// 
			// cbSaleAuto
			// 
			this.cbSaleAuto.Checked = true;
			this.cbSaleAuto.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSaleAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbSaleAuto.Location = new System.Drawing.Point(296, 268);
			this.cbSaleAuto.Name = "cbSaleAuto";
			this.cbSaleAuto.Size = new System.Drawing.Size(152, 16);
			this.cbSaleAuto.TabIndex = 12;
			this.cbSaleAuto.TabStop = false;
			this.cbSaleAuto.Text = "Automatycznie odświeżaj";
			// 
			// lSaleIlosc
			// 
			this.lSaleIlosc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lSaleIlosc.Location = new System.Drawing.Point(104, 268);
			this.lSaleIlosc.Name = "lSaleIlosc";
			this.lSaleIlosc.Size = new System.Drawing.Size(100, 16);
			this.lSaleIlosc.TabIndex = 3;
			this.lSaleIlosc.Text = "Ilość : 0";
			this.lSaleIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bSaleRefresh
			// 
			this.bSaleRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bSaleRefresh.Location = new System.Drawing.Point(8, 264);
			this.bSaleRefresh.Name = "bSaleRefresh";
			this.bSaleRefresh.TabIndex = 2;
			this.bSaleRefresh.Text = "Odśwież";
			this.bSaleRefresh.Click += new System.EventHandler(this.bSaleRefresh_Click);
			// 
			// dgSale
			// 
			this.dgSale.CaptionText = "Sale";
			this.dgSale.DataMember = "";
			this.dgSale.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgSale.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSale.Location = new System.Drawing.Point(0, 0);
			this.dgSale.Name = "dgSale";
			this.dgSale.Size = new System.Drawing.Size(484, 256);
			this.dgSale.TabIndex = 1;
			this.dgSale.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								this.dgSaleStyle});
			// 
			// dgSaleStyle
			// 
			this.dgSaleStyle.AlternatingBackColor = System.Drawing.Color.Silver;
			this.dgSaleStyle.BackColor = System.Drawing.Color.White;
			this.dgSaleStyle.DataGrid = this.dgSale;
			this.dgSaleStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																										  this.dgSaleColumn1,
																										  this.dgSaleColumn2,
																										  this.dgSaleColumn3,
																										  this.dgSaleColumn4,
																										  this.dgSaleColumn5,
																										  this.dgSaleColumn6});
			this.dgSaleStyle.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dgSaleStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.dgSaleStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSaleStyle.MappingName = "Sale";
			this.dgSaleStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			// 
			// dgSaleColumn1
			// 
			this.dgSaleColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgSaleColumn1.Format = "";
			this.dgSaleColumn1.FormatInfo = null;
			this.dgSaleColumn1.HeaderText = "ID";
			this.dgSaleColumn1.MappingName = "ID";
			this.dgSaleColumn1.Width = 75;
			// 
			// dgSaleColumn2
			// 
			this.dgSaleColumn2.Format = "";
			this.dgSaleColumn2.FormatInfo = null;
			this.dgSaleColumn2.HeaderText = "Nazwa";
			this.dgSaleColumn2.MappingName = "nazwa";
			this.dgSaleColumn2.Width = 75;
			// 
			// dgSaleColumn3
			// 
			this.dgSaleColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgSaleColumn3.Format = "";
			this.dgSaleColumn3.FormatInfo = null;
			this.dgSaleColumn3.HeaderText = "Numer";
			this.dgSaleColumn3.MappingName = "numer";
			this.dgSaleColumn3.Width = 75;
			// 
			// dgSaleColumn4
			// 
			this.dgSaleColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dgSaleColumn4.Format = "";
			this.dgSaleColumn4.FormatInfo = null;
			this.dgSaleColumn4.HeaderText = "Miejsc";
			this.dgSaleColumn4.MappingName = "miejsc";
			this.dgSaleColumn4.Width = 75;
			// 
			// dgSaleColumn5
			// 
			this.dgSaleColumn5.Format = "";
			this.dgSaleColumn5.FormatInfo = null;
			this.dgSaleColumn5.HeaderText = "Opiekun";
			this.dgSaleColumn5.MappingName = "opiekun";
			this.dgSaleColumn5.Width = 75;
			// 
			// dgSaleColumn6
			// 
			this.dgSaleColumn6.Format = "";
			this.dgSaleColumn6.FormatInfo = null;
			this.dgSaleColumn6.HeaderText = "Uwagi";
			this.dgSaleColumn6.MappingName = "uwagi";
			this.dgSaleColumn6.Width = 75;
			// 
			// tpUser
			// 
			this.tpUser.Controls.Add(this.lUserEmailUnikalny);
			this.tpUser.Controls.Add(this.bUserAdd);
			this.tpUser.Controls.Add(this.lUserRola);
			this.tpUser.Controls.Add(this.cbUserRola);
			this.tpUser.Controls.Add(this.bUserFindEmail);
			this.tpUser.Controls.Add(this.lUserData);
			this.tpUser.Controls.Add(this.tbUserDatalogowania);
			this.tpUser.Controls.Add(this.lUserPlec);
			this.tpUser.Controls.Add(this.cbUserPlec);
			this.tpUser.Controls.Add(this.bUserFindID);
			this.tpUser.Controls.Add(this.lUserID);
			this.tpUser.Controls.Add(this.tbUserID);
			this.tpUser.Controls.Add(this.lUserHaslo);
			this.tpUser.Controls.Add(this.lUserNazwisko);
			this.tpUser.Controls.Add(this.lUserPrivEmail);
			this.tpUser.Controls.Add(this.lUserEmail);
			this.tpUser.Controls.Add(this.tbUserHaslo);
			this.tpUser.Controls.Add(this.tbUserNazwisko);
			this.tpUser.Controls.Add(this.tbUserEmail);
			this.tpUser.Controls.Add(this.tbUserPrywatnyemail);
			this.tpUser.Controls.Add(this.bUserSave);
			this.tpUser.Location = new System.Drawing.Point(4, 22);
			this.tpUser.Name = "tpUser";
			this.tpUser.Size = new System.Drawing.Size(484, 415);
			this.tpUser.TabIndex = 3;
			this.tpUser.Text = "Użytkownik";
			// 
			// lUserEmailUnikalny
			// 
			this.lUserEmailUnikalny.AutoSize = true;
			this.lUserEmailUnikalny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lUserEmailUnikalny.Location = new System.Drawing.Point(386, 64);
			this.lUserEmailUnikalny.Name = "lUserEmailUnikalny";
			this.lUserEmailUnikalny.Size = new System.Drawing.Size(53, 16);
			this.lUserEmailUnikalny.TabIndex = 19;
			this.lUserEmailUnikalny.Text = "(unikalny)";
			// 
			// bUserAdd
			// 
			this.bUserAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bUserAdd.Location = new System.Drawing.Point(226, 230);
			this.bUserAdd.Name = "bUserAdd";
			this.bUserAdd.Size = new System.Drawing.Size(108, 23);
			this.bUserAdd.TabIndex = 18;
			this.bUserAdd.Text = "Dodaj użytkownika";
			this.bUserAdd.Click += new System.EventHandler(this.bUserAdd_Click);
			// 
			// lUserRola
			// 
			this.lUserRola.AutoSize = true;
			this.lUserRola.Location = new System.Drawing.Point(64, 176);
			this.lUserRola.Name = "lUserRola";
			this.lUserRola.Size = new System.Drawing.Size(34, 16);
			this.lUserRola.TabIndex = 17;
			this.lUserRola.Text = "Rola :";
			// 
			// cbUserRola
			// 
			this.cbUserRola.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUserRola.Location = new System.Drawing.Point(110, 172);
			this.cbUserRola.Name = "cbUserRola";
			this.cbUserRola.Size = new System.Drawing.Size(152, 21);
			this.cbUserRola.TabIndex = 16;
			this.cbUserRola.DropDown += new System.EventHandler(this.cbUserRola_DropDown);
			// 
			// bUserFindEmail
			// 
			this.bUserFindEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bUserFindEmail.Location = new System.Drawing.Point(290, 60);
			this.bUserFindEmail.Name = "bUserFindEmail";
			this.bUserFindEmail.Size = new System.Drawing.Size(90, 23);
			this.bUserFindEmail.TabIndex = 9;
			this.bUserFindEmail.Text = "Szukaj";
			this.bUserFindEmail.Click += new System.EventHandler(this.bUserFindEmail_Click);
			// 
			// lUserData
			// 
			this.lUserData.AutoSize = true;
			this.lUserData.Location = new System.Drawing.Point(12, 204);
			this.lUserData.Name = "lUserData";
			this.lUserData.Size = new System.Drawing.Size(88, 16);
			this.lUserData.TabIndex = 15;
			this.lUserData.Text = "Data logowania :";
			// 
			// tbUserDatalogowania
			// 
			this.tbUserDatalogowania.Location = new System.Drawing.Point(110, 200);
			this.tbUserDatalogowania.Name = "tbUserDatalogowania";
			this.tbUserDatalogowania.ReadOnly = true;
			this.tbUserDatalogowania.Size = new System.Drawing.Size(152, 20);
			this.tbUserDatalogowania.TabIndex = 6;
			this.tbUserDatalogowania.Text = "";
			// 
			// lUserPlec
			// 
			this.lUserPlec.AutoSize = true;
			this.lUserPlec.Location = new System.Drawing.Point(66, 146);
			this.lUserPlec.Name = "lUserPlec";
			this.lUserPlec.Size = new System.Drawing.Size(32, 16);
			this.lUserPlec.TabIndex = 13;
			this.lUserPlec.Text = "Płeć :";
			// 
			// cbUserPlec
			// 
			this.cbUserPlec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUserPlec.Items.AddRange(new object[] {
															"Mężczyzna",
															"Kobieta"});
			this.cbUserPlec.Location = new System.Drawing.Point(110, 142);
			this.cbUserPlec.Name = "cbUserPlec";
			this.cbUserPlec.Size = new System.Drawing.Size(121, 21);
			this.cbUserPlec.TabIndex = 5;
			// 
			// bUserFindID
			// 
			this.bUserFindID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bUserFindID.Location = new System.Drawing.Point(198, 8);
			this.bUserFindID.Name = "bUserFindID";
			this.bUserFindID.Size = new System.Drawing.Size(90, 23);
			this.bUserFindID.TabIndex = 8;
			this.bUserFindID.Text = "Szukaj";
			this.bUserFindID.Click += new System.EventHandler(this.bUserFindID_Click);
			// 
			// lUserID
			// 
			this.lUserID.AutoSize = true;
			this.lUserID.Location = new System.Drawing.Point(76, 14);
			this.lUserID.Name = "lUserID";
			this.lUserID.Size = new System.Drawing.Size(22, 16);
			this.lUserID.TabIndex = 10;
			this.lUserID.Text = "ID :";
			// 
			// tbUserID
			// 
			this.tbUserID.CausesValidation = false;
			this.tbUserID.Location = new System.Drawing.Point(110, 10);
			this.tbUserID.Name = "tbUserID";
			this.tbUserID.Size = new System.Drawing.Size(60, 20);
			this.tbUserID.TabIndex = 0;
			this.tbUserID.Tag = "0";
			this.tbUserID.Text = "1";
			this.tbUserID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUserID_KeyPress);
			this.tbUserID.TextChanged += new System.EventHandler(this.tbUserID_TextChanged);
			// 
			// lUserHaslo
			// 
			this.lUserHaslo.AutoSize = true;
			this.lUserHaslo.Location = new System.Drawing.Point(59, 118);
			this.lUserHaslo.Name = "lUserHaslo";
			this.lUserHaslo.Size = new System.Drawing.Size(39, 16);
			this.lUserHaslo.TabIndex = 8;
			this.lUserHaslo.Text = "Hasło :";
			// 
			// lUserNazwisko
			// 
			this.lUserNazwisko.AutoSize = true;
			this.lUserNazwisko.Location = new System.Drawing.Point(39, 92);
			this.lUserNazwisko.Name = "lUserNazwisko";
			this.lUserNazwisko.Size = new System.Drawing.Size(59, 16);
			this.lUserNazwisko.TabIndex = 7;
			this.lUserNazwisko.Text = "Nazwisko :";
			// 
			// lUserPrivEmail
			// 
			this.lUserPrivEmail.AutoSize = true;
			this.lUserPrivEmail.Location = new System.Drawing.Point(55, 40);
			this.lUserPrivEmail.Name = "lUserPrivEmail";
			this.lUserPrivEmail.Size = new System.Drawing.Size(43, 16);
			this.lUserPrivEmail.TabIndex = 6;
			this.lUserPrivEmail.Text = "E-mail :";
			// 
			// lUserEmail
			// 
			this.lUserEmail.AutoSize = true;
			this.lUserEmail.Location = new System.Drawing.Point(1, 66);
			this.lUserEmail.Name = "lUserEmail";
			this.lUserEmail.Size = new System.Drawing.Size(97, 16);
			this.lUserEmail.TabIndex = 5;
			this.lUserEmail.Text = "E-mail logowania :";
			// 
			// tbUserHaslo
			// 
			this.tbUserHaslo.Location = new System.Drawing.Point(110, 114);
			this.tbUserHaslo.Name = "tbUserHaslo";
			this.tbUserHaslo.Size = new System.Drawing.Size(152, 20);
			this.tbUserHaslo.TabIndex = 4;
			this.tbUserHaslo.Text = "";
			this.tbUserHaslo.Validating += new System.ComponentModel.CancelEventHandler(this.tbUserHaslo_Validating);
			// 
			// tbUserNazwisko
			// 
			this.tbUserNazwisko.Location = new System.Drawing.Point(110, 88);
			this.tbUserNazwisko.Name = "tbUserNazwisko";
			this.tbUserNazwisko.Size = new System.Drawing.Size(196, 20);
			this.tbUserNazwisko.TabIndex = 3;
			this.tbUserNazwisko.Text = "";
			this.tbUserNazwisko.Validating += new System.ComponentModel.CancelEventHandler(this.tbUserNazwisko_Validating);
			// 
			// tbUserEmail
			// 
			this.tbUserEmail.Location = new System.Drawing.Point(110, 62);
			this.tbUserEmail.Name = "tbUserEmail";
			this.tbUserEmail.Size = new System.Drawing.Size(152, 20);
			this.tbUserEmail.TabIndex = 2;
			this.tbUserEmail.Text = "";
			this.tbUserEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUserEmail_KeyPress);
			this.tbUserEmail.Validating += new System.ComponentModel.CancelEventHandler(this.tbUserEmail_Validating);
			// 
			// tbUserPrywatnyemail
			// 
			this.tbUserPrywatnyemail.Location = new System.Drawing.Point(110, 36);
			this.tbUserPrywatnyemail.Name = "tbUserPrywatnyemail";
			this.tbUserPrywatnyemail.Size = new System.Drawing.Size(196, 20);
			this.tbUserPrywatnyemail.TabIndex = 1;
			this.tbUserPrywatnyemail.Text = "";
			this.tbUserPrywatnyemail.Validating += new System.ComponentModel.CancelEventHandler(this.tbUserPrywatnyemail_Validating);
			this.tbUserPrywatnyemail.Leave += new System.EventHandler(this.tbUserPrywatnyemail_Leave);
			// 
			// bUserSave
			// 
			this.bUserSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bUserSave.Location = new System.Drawing.Point(108, 230);
			this.bUserSave.Name = "bUserSave";
			this.bUserSave.Size = new System.Drawing.Size(90, 23);
			this.bUserSave.TabIndex = 7;
			this.bUserSave.Text = "Zapisz zmiany";
			this.bUserSave.Click += new System.EventHandler(this.bUserSave_Click);
			// 
			// tpSQL
			// 
			this.tpSQL.Controls.Add(this.gbLog);
			this.tpSQL.Controls.Add(this.gbQuery);
			this.tpSQL.Location = new System.Drawing.Point(4, 22);
			this.tpSQL.Name = "tpSQL";
			this.tpSQL.Size = new System.Drawing.Size(484, 415);
			this.tpSQL.TabIndex = 2;
			this.tpSQL.Text = "SQL";
			// 
			// gbLog
			// 
			this.gbLog.Controls.Add(this.logFill);
			this.gbLog.Controls.Add(this.LogTop);
			this.gbLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbLog.Location = new System.Drawing.Point(0, 136);
			this.gbLog.Name = "gbLog";
			this.gbLog.Size = new System.Drawing.Size(484, 279);
			this.gbLog.TabIndex = 1;
			this.gbLog.TabStop = false;
			this.gbLog.Text = "Komunikaty";
			// 
			// logFill
			// 
			this.logFill.Controls.Add(this.tbLog);
			this.logFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logFill.Location = new System.Drawing.Point(3, 64);
			this.logFill.Name = "logFill";
			this.logFill.Size = new System.Drawing.Size(478, 212);
			this.logFill.TabIndex = 1;
			// 
			// tbLog
			// 
			this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbLog.Location = new System.Drawing.Point(0, 0);
			this.tbLog.Multiline = true;
			this.tbLog.Name = "tbLog";
			this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbLog.Size = new System.Drawing.Size(478, 212);
			this.tbLog.TabIndex = 2;
			this.tbLog.Text = "";
			// 
			// LogTop
			// 
			this.LogTop.Controls.Add(this.bZapiszLog);
			this.LogTop.Controls.Add(this.bClearLog);
			this.LogTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.LogTop.Location = new System.Drawing.Point(3, 16);
			this.LogTop.Name = "LogTop";
			this.LogTop.Size = new System.Drawing.Size(478, 48);
			this.LogTop.TabIndex = 0;
			// 
			// bZapiszLog
			// 
			this.bZapiszLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bZapiszLog.Location = new System.Drawing.Point(96, 12);
			this.bZapiszLog.Name = "bZapiszLog";
			this.bZapiszLog.TabIndex = 1;
			this.bZapiszLog.Text = "Zapisz..";
			this.bZapiszLog.Click += new System.EventHandler(this.bZapiszLog_Click);
			// 
			// bClearLog
			// 
			this.bClearLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bClearLog.Location = new System.Drawing.Point(8, 12);
			this.bClearLog.Name = "bClearLog";
			this.bClearLog.TabIndex = 0;
			this.bClearLog.Text = "Czyść";
			this.bClearLog.Click += new System.EventHandler(this.bClearLog_Click);
			// 
			// gbQuery
			// 
			this.gbQuery.Controls.Add(this.bQueryOpen);
			this.gbQuery.Controls.Add(this.bQuerySave);
			this.gbQuery.Controls.Add(this.bQueryRun);
			this.gbQuery.Controls.Add(this.tbQuery);
			this.gbQuery.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbQuery.Location = new System.Drawing.Point(0, 0);
			this.gbQuery.Name = "gbQuery";
			this.gbQuery.Size = new System.Drawing.Size(484, 136);
			this.gbQuery.TabIndex = 0;
			this.gbQuery.TabStop = false;
			this.gbQuery.Text = "Zapytanie T-SQL";
			// 
			// bQueryOpen
			// 
			this.bQueryOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bQueryOpen.Location = new System.Drawing.Point(396, 80);
			this.bQueryOpen.Name = "bQueryOpen";
			this.bQueryOpen.TabIndex = 3;
			this.bQueryOpen.Text = "Z pliku..";
			this.bQueryOpen.Click += new System.EventHandler(this.bQueryOpen_Click);
			// 
			// bQuerySave
			// 
			this.bQuerySave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bQuerySave.Location = new System.Drawing.Point(396, 48);
			this.bQuerySave.Name = "bQuerySave";
			this.bQuerySave.TabIndex = 2;
			this.bQuerySave.Text = "Zapisz..";
			this.bQuerySave.Click += new System.EventHandler(this.bQuerySave_Click);
			// 
			// bQueryRun
			// 
			this.bQueryRun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bQueryRun.Location = new System.Drawing.Point(396, 16);
			this.bQueryRun.Name = "bQueryRun";
			this.bQueryRun.Size = new System.Drawing.Size(76, 24);
			this.bQueryRun.TabIndex = 1;
			this.bQueryRun.Text = "Wykonaj";
			this.bQueryRun.Click += new System.EventHandler(this.bQueryRun_Click);
			// 
			// tbQuery
			// 
			this.tbQuery.Dock = System.Windows.Forms.DockStyle.Left;
			this.tbQuery.Location = new System.Drawing.Point(3, 16);
			this.tbQuery.Multiline = true;
			this.tbQuery.Name = "tbQuery";
			this.tbQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbQuery.Size = new System.Drawing.Size(369, 117);
			this.tbQuery.TabIndex = 0;
			this.tbQuery.Text = "";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// ValidatorUserID
			// 
			this.ValidatorUserID.DisplayFormat = "";
			this.ValidatorUserID.TextBox = this.tbUserID;
			this.ValidatorUserID.Value = 1;
			// 
			// ValidatorNumerSali
			// 
			this.ValidatorNumerSali.DisplayFormat = "";
			this.ValidatorNumerSali.TextBox = this.tbSaleNumer;
			this.ValidatorNumerSali.Value = 1;
			// 
			// ValidatorMiejsc
			// 
			this.ValidatorMiejsc.DisplayFormat = "";
			this.ValidatorMiejsc.TextBox = this.tbSaleMiejsc;
			this.ValidatorMiejsc.Value = 16;
			// 
			// Forma
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(492, 441);
			this.Controls.Add(this.tabControl);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 450);
			this.Name = "Forma";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Admin pulpitu";
			this.tabControl.ResumeLayout(false);
			this.tpKierunki.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgKierunki)).EndInit();
			this.tpGrupy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgGrupy)).EndInit();
			this.tpRole.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgRole)).EndInit();
			this.tpSale.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSale)).EndInit();
			this.tpUser.ResumeLayout(false);
			this.tpSQL.ResumeLayout(false);
			this.gbLog.ResumeLayout(false);
			this.logFill.ResumeLayout(false);
			this.LogTop.ResumeLayout(false);
			this.gbQuery.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#endregion

		#region Main
		/// <summary>
		/// Nazwa wpisu w dzienniku zdarzeń
		/// </summary>
		private static readonly string EventSrc="Admin Pulpitu";
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// The event source, culture and persistence flag are stored on DBHelper before the
			// form exists, because the form's constructor initialises the connection.
			Data.DBHelper.EventSrc=EventSrc;
			Data.DBHelper.ActualCulture=ActualCulture;
			Data.DBHelper.persistent=true;
			// Creates the Pulpit event log source on first run; creating a source needs rights to
			// register it with Windows.
			if (!System.Diagnostics.EventLog.SourceExists(EventSrc))
				System.Diagnostics.EventLog.CreateEventSource(EventSrc,"Pulpit");

			Application.EnableVisualStyles();
			Application.ApplicationExit+=new EventHandler(OnApplicationExit);
			Application.DoEvents();
			// The constructor does the whole login and connection setup, so the form may already
			// be closed when it returns.
			Forma forma=new Forma();
			// A failed login disposes the form in its constructor; then the program just ends.
			if (!forma.IsDisposed) Application.Run(forma);
		}

		/// <summary>
		/// Podczas zamykania wypisz czas zamknięcia
		/// </summary>
		private static void OnApplicationExit(object sender,EventArgs e) {
			// Any failure while writing the closing time is swallowed so it cannot disturb
			// shutdown.
			try 	{
				System.Diagnostics.Debug.WriteLine("Closing "+DateTime.Now.ToString(ActualCulture));					
			}
			catch {}
		}
		#endregion

		#region MSSQL InfoMessage handler
		/// <summary>
		/// Wyciągnij informacje z DBMS i pokaż w tbLog
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="args">Argumenty z informacjami</param>
		private void OnInfoMessage(object sender,System.Data.SqlClient.SqlInfoMessageEventArgs args) {
			// Each SqlError becomes three log lines: source with severity, state and number; then
			// line, procedure and server; then the message text.
			foreach (System.Data.SqlClient.SqlError err in args.Errors) {
				Utils.formHelper.AddLog(tbLog, string.Format("The {0} has received a severity {1}, state {2} error number {3}",
					err.Source, err.Class, err.State, err.Number));
				Utils.formHelper.AddLog(tbLog, string.Format("on line {0} of procedure {1} on server {2}:",
					err.LineNumber, err.Procedure, err.Server));
				Utils.formHelper.AddLog(tbLog,err.Message);
			}
		}
		#endregion

		#region tpSQL event handlers
		/// <summary>
		/// Wykonaj polecenie SQL z tbQuery
		/// </summary>
		private void bQueryRun_Click(object sender, System.EventArgs e) {
			// The query lines are joined with newlines, so they reach the server as lines. The
			// capacity is a guess of 60 characters per line, for example 3 lines reserve 180.
			StringBuilder query=new StringBuilder(tbQuery.Lines.Length*60);
			// Every line, including the last, gets a trailing newline, so a single typed line
			// "abcd" gives 5 characters.
			for (int k=0;k<tbQuery.Lines.Length;k++) {
				query.Append(tbQuery.Lines[k]);
				query.Append("\n");
			}
			// Text of 5 characters or fewer is not sent; for example "abcd" plus its newline is
			// skipped, while "SELECT" plus newline (7) runs.
			if (query.Length>5) {
				System.Data.IDataReader result;
				try {
					// Only SystemException is caught; it is logged through DBHelper and shown, and
					// nothing is written to tbLog.
					result=Data.DBHelper.ExecuteSelect(query.ToString());
				}
				catch (SystemException ex) {
					Data.DBHelper.LogException(ex);
					Utils.formHelper.Error(ex.Message);
					return;
				}
				// A reader that is already closed has nothing to list, so the handler returns
				// without writing a header.
				if (result.IsClosed) return;
				try {
					query=new StringBuilder(200);
					// The header line is each column name followed by a tab and "| ", for two
					// columns "ID\t| nazwa\t| ".
					for (int k=0;k<result.FieldCount;k++) {
						query.Append(result.GetName(k));
						query.Append("\t| ");
					}
					Utils.formHelper.AddLog(tbLog, query.ToString());
					while (result.Read()) {
						query=new StringBuilder(200);
						for (int k=0;k<result.FieldCount;k++) {
							// Each value is printed with ToString, so a database NULL (DBNull)
							// shows as an empty cell between the separators.
							query.Append(result.GetValue(k).ToString());
							query.Append("\t| ");
						}
						Utils.formHelper.AddLog(tbLog, query.ToString());
					}            
				}
				finally {
					// The reader is closed also when reading a row fails, so it never stays open on
					// the connection.
					result.Close();
				}
			}
		}

		/// <summary>
		/// Wczytaj zapytanie SQL z pliku do tbQuery
		/// </summary>
		private void bQueryOpen_Click(object sender, System.EventArgs e) {
			// Disposing the dialog with using frees its native window even when the user cancels.
			using (OpenFileDialog dlgOpen=new OpenFileDialog()) {
				dlgOpen.ValidateNames=true;
				dlgOpen.CheckFileExists=true;
				dlgOpen.InitialDirectory=Environment.CurrentDirectory;
				dlgOpen.Title="Wybierz zapytanie w pliku";
				dlgOpen.Filter="Zapytania (*.txt;*.sql)|*.txt;*.sql|Wszystkie pliki (*.*)|*.*";
				if (dlgOpen.ShowDialog() == DialogResult.OK) {
					using (StreamReader sr=File.OpenText(dlgOpen.FileName)) {
						string s=sr.ReadLine();
						StringBuilder sb=new StringBuilder();
						// Each read line is followed by a newline, so the loaded text ends with
						// one; an empty file leaves tbQuery empty.
						for (; s!=null ; sb.Append(Environment.NewLine), s=sr.ReadLine())
							sb.Append(s);
						sr.Close();
						tbQuery.Text=sb.ToString();
					}        
				}
			}
		}

		/// <summary>
		/// Zapisz zapytanie SQL z tbQuery do pliku
		/// </summary>
		private void bQuerySave_Click(object sender, System.EventArgs e) {
			using (SaveFileDialog dlgSave=new SaveFileDialog()) {
				dlgSave.OverwritePrompt=true;
				dlgSave.ValidateNames=true;
				dlgSave.AddExtension=true;
				dlgSave.InitialDirectory=Environment.CurrentDirectory;
				dlgSave.Title="Zapisz zapytanie w pliku";
				dlgSave.Filter="Zapytania (*.txt;*.sql)|*.txt;*.sql|Wszystkie pliki (*.*)|*.*";
				if (dlgSave.ShowDialog() == DialogResult.OK) {
					// File.CreateText creates the file or overwrites it, after the dialog has
					// already asked before overwriting.
					using (StreamWriter sw=File.CreateText(dlgSave.FileName)) {
						// Writes tbQuery line by line, so each saved line ends with the platform
						// newline.
						for (int k=0;k<tbQuery.Lines.Length;k++) sw.WriteLine(tbQuery.Lines[k]);
						sw.Close();
					}        
				}
			}
		}

		/// <summary>
		/// Czyść zawartosc tbLog
		/// </summary>
		private void bClearLog_Click(object sender, System.EventArgs e) {
			// Resets the log to the same 100 prepared lines the constructor uses.
			tbLog.Lines=Utils.formHelper.NewLogLines(100);
		}

		/// <summary>
		/// Zapisz zawartosc tbLog do pliku
		/// </summary>
		private void bZapiszLog_Click(object sender, System.EventArgs e) {
			using (SaveFileDialog dlgSave=new SaveFileDialog()) {
				dlgSave.OverwritePrompt=true;
				dlgSave.ValidateNames=true;
				dlgSave.AddExtension=true;
				dlgSave.InitialDirectory=Environment.CurrentDirectory;
				dlgSave.Title="Zapisz komunikaty w pliku";
				dlgSave.Filter="Logi (*.txt;*.log)|*.txt;*.log";
				if (dlgSave.ShowDialog() == DialogResult.OK) {
					// Only the chosen file name is passed; SaveLog decides what is written.
					Utils.formHelper.SaveLog(dlgSave.FileName);
				}
			}
		}
		#endregion

		#region tpKierunki event handlers
		/// <summary>
		/// Shows the wait cursor for the load; EndJobs in the finally block runs even when the
		/// select or binding throws.
		/// </summary>
		private void bKierunkiRefresh_Click(object sender, System.EventArgs e) {
			Cursor.Current=Cursors.WaitCursor;
			Cursor.Show();
			try {
				DataSet DS=Data.DBHelper.ExecuteSelectDS(Data.DalcHelper.KierunkiSelect);
				DataTable DT=DS.Tables[0];
				// Column 0 gets seed 0 and step -1, the ADO.NET settings that give generated IDs
				// negative values; rows added here still get an explicit ID from LastRowID.
				DT.Columns[0].AutoIncrementSeed=0;
				DT.Columns[0].AutoIncrementStep=-1;
				// Making the first column the primary key means adding a row with an ID that is
				// already loaded throws a ConstraintException.
				DT.PrimaryKey=new DataColumn[]{DT.Columns[0]};
				// The handler is attached to the newly loaded table, so each refresh registers it
				// once on its own table.
				DT.ColumnChanged+=new DataColumnChangeEventHandler(KierunkiOnColumnChanged);
				Utils.formHelper.BindGrid2Table(dgKierunki,DS);
				dgKierunki.DataSource=DS.Tables[0];
				// Right after loading there are no deleted rows, so Rows.Count equals what the
				// grid shows.
				lKierunkiIlosc.Text=msgCount+DT.Rows.Count;
				Utils.formHelper.AdjustDataGrid(dgKierunki,this.BindingContext);
			}
			finally {
				Utils.formHelper.EndJobs();
			}
		}

		private void dgKierunki_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne) {
			// Only forward navigation, into a child table, turns off the new-row line through
			// DisableNewRow.
			if (ne.Forward)
				Utils.formHelper.DisableNewRow(dgKierunki,this.BindingContext);
		}

		private void KierunkiOnColumnChanged(object sender, DataColumnChangeEventArgs args) {
			// Fires after a cell value is committed; a name shorter than 3 characters, for example
			// "ab", cancels the row edit and shows the error.
			if (args.Column.ColumnName == "nazwa" && 
				args.ProposedValue.ToString().Length < 3) {
				args.Row.CancelEdit();
				Utils.formHelper.Error("Nazwa kierunku nie może być pusta.");
			}
		}

		private void tbKierunkiNowy_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Checks the new name against 3 and 60 and reports msgBadLength through errorProvider;
			// bKierunkiAdd_Click then reads that error state.
			Utils.formHelper.ValidatingString(tbKierunkiNowy,3,60,msgBadLength,errorProvider);
		}

		private void bKierunkiAdd_Click(object sender, System.EventArgs e) {
			// An error still shown on the text box blocks the add, so a name that failed
			// validation is not inserted.
			if (Utils.formHelper.ErrorInControls(errorProvider,  new Control[]{tbKierunkiNowy})) 
				return;
			DataTable DT=(DataTable)dgKierunki.DataSource;
			// The grid has no table until Odśwież has loaded one.
			if (DT == null) return;
			// The new ID is one above LastRowID of the loaded rows; values go in the table's
			// column order, ID then name.
			DT.Rows.Add(new object[]{Data.DBHelper.LastRowID(DT.Rows)+1,tbKierunkiNowy.Text});
			tbKierunkiNowy.Text="";
			// The view count excludes rows marked deleted, so it matches the grid after earlier
			// deletions.
			lKierunkiIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bKierunkiDelete_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgKierunki.DataSource;
			if (DT == null) return;
			// The grid's row index counts the rows of its view (sorted, without deleted rows).
			DataRow DR=DT.DefaultView[dgKierunki.CurrentRowIndex].Row;
			// Delete only marks the row, so the count is taken from the view the grid shows.
			DR.Delete();
			lKierunkiIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bKierunkiSaveAll_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgKierunki.DataSource;
			if (DT == null) return;
			// Sends every added, changed and deleted row under the table name Kierunki.
			Data.DalcPulpit.UpdateKierunki("Kierunki",DT);
			foreach (DataRow R in DT.Rows) {
				// Rows the update marked with an error are logged with their first column, for
				// example "Błąd w ID=7 : ..."; deleted rows are skipped.
				if (R.HasErrors && R.RowState!=DataRowState.Deleted)
					Utils.formHelper.AddLog(tbLog,string.Format(msgRowError,R[0],R.RowError));
			}
			// With auto refresh on, the table is reloaded, so server-side IDs and values replace
			// the local ones.
			if (cbKierunkiAuto.Checked)
				bKierunkiRefresh_Click(sender, e);
		}

		private void bKierunkiCancel_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgKierunki.DataSource;
			if (DT == null) return;
			// RejectChanges restores the table to its last loaded or accepted state: added rows
			// vanish and deleted ones return.
			DT.RejectChanges();
			// After RejectChanges no row is marked deleted, so Rows.Count matches the grid.
			lKierunkiIlosc.Text=msgCount+DT.Rows.Count;
		}

		private void bKierunkiFind_Click(object sender, System.EventArgs e) {
			string s=tbKierunkiFind.Text;
			// An empty search text does nothing and leaves the remembered row as it is.
			if (s.Length == 0) return;
			// The remembered row is passed by reference, so FindRow can read and replace it from
			// one click to the next.
			Utils.formHelper.FindRow(dgKierunki,"nazwa",s,ref lastKierunkiRow);
		}
		
		/// <summary>
		/// Persists between searches on the Kierunki tab; each refresh loads a new table without
		/// clearing it.
		/// </summary>
		DataRow lastKierunkiRow=null;

		#endregion tpKierunki event handlers

		#region tpRole event handlers
		/// <summary>
		/// Same load as the Kierunki tab but without a column-change handler, so grid edits to
		/// roles are not length-checked here.
		/// </summary>
		private void bRoleRefresh_Click(object sender, System.EventArgs e) {
			Cursor.Current=Cursors.WaitCursor;
			Cursor.Show();
			try {
				DataSet DS=Data.DBHelper.ExecuteSelectDS(Data.DalcHelper.RoleSelect);
				DataTable DT=DS.Tables[0];
				// Same negative-step key column settings as the other tables, with the ID as
				// primary key.
				DT.Columns[0].AutoIncrementSeed=0;
				DT.Columns[0].AutoIncrementStep=-1;
				DT.PrimaryKey=new DataColumn[]{DT.Columns[0]};
				Utils.formHelper.BindGrid2Table(dgRole,DS);
				dgRole.DataSource=DS.Tables[0];
				lRoleIlosc.Text=msgCount+DT.Rows.Count;
				Utils.formHelper.AdjustDataGrid(dgRole,this.BindingContext);
			}
			finally {
				Utils.formHelper.EndJobs();
			}
		}

		private void tbRoleNowa_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Role names are checked against 2 and 50.
			Utils.formHelper.ValidatingString(tbRoleNowa,2,50,msgBadLength,errorProvider);
		}

		private void bRoleAdd_Click(object sender, System.EventArgs e) {
			if (Utils.formHelper.ErrorInControls(errorProvider,  new Control[]{tbRoleNowa})) 
				return;
			DataTable DT=(DataTable)dgRole.DataSource;
			if (DT == null) return;
			// Seven values in the table's column order: the next ID, the name, then 20 and four
			// zeros for the remaining columns.
			DT.Rows.Add(new object[]{Data.DBHelper.LastRowID(DT.Rows)+1,tbRoleNowa.Text,20,0,0,0,0});
			tbRoleNowa.Text="";
			lRoleIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bRoleDelete_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgRole.DataSource;
			if (DT == null) return;
			// The grid's row index points into the view, so the row is taken from DefaultView, not
			// from Rows.
			DataRow DR=DT.DefaultView[dgRole.CurrentRowIndex].Row;
			DR.Delete();
			lRoleIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bRoleSaveAll_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgRole.DataSource;
			if (DT == null) return;
			// Sends all pending role changes under the table name Role, then logs rows left with
			// errors.
			Data.DalcPulpit.UpdateRole("Role",DT);
			foreach (DataRow R in DT.Rows) {
				if (R.HasErrors && R.RowState!=DataRowState.Deleted)
					Utils.formHelper.AddLog(tbLog,string.Format(msgRowError,R[0],R.RowError));
			}
			// Reloading after the save shows the database's state of the roles.
			if (cbRoleAuto.Checked)
				bRoleRefresh_Click(sender, e);
		}

		private void bRoleCancel_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgRole.DataSource;
			if (DT == null) return;
			// Rows.Count is correct here because RejectChanges leaves no deleted rows.
			DT.RejectChanges();
			lRoleIlosc.Text=msgCount+DT.Rows.Count;
		}

		private void bRoleFind_Click(object sender, System.EventArgs e) {
			string s=tbRoleFind.Text;
			if (s.Length == 0) return;
			// Searches the nazwa column, remembering the hit in lastRoleRow.
			Utils.formHelper.FindRow(dgRole,"nazwa",s,ref lastRoleRow);
		}
		
		DataRow lastRoleRow=null;

		#endregion tpRole event handlers

		#region tpUsers event handlers
		private void cbUserRola_DropDown(object sender, System.EventArgs e) {
			// Roles are cached for 120 seconds: loaded at time t, a drop-down at t+119 s reuses
			// them, one at t+121 s reloads; roleAge starts at MinValue, so the first call always
			// loads.
			bool timeOut=roleAge.AddSeconds(120).CompareTo(DateTime.Now)<0;
			if (role == null || timeOut) {
				// When GetRole returns null, role stays null, so the next drop-down tries again
				// regardless of age.
				role=Bec.Logic.GetRole();
				roleAge=DateTime.Now;
				if (role == null)
					Utils.formHelper.Error("Musisz wpierw zdefniować podstawowe role");
				else
					Utils.formHelper.Bind2CB(cbUserRola,role,"nazwa","ID");
			}
		}
        
		private void tbUserEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			Utils.formHelper.ValidatingEmail(tbUserEmail,msgBadEmail,errorProvider);
		}

		private void tbUserPrywatnyemail_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			Utils.formHelper.ValidatingEmail(tbUserPrywatnyemail,msgBadEmail,errorProvider);
		}

		private void tbUserNazwisko_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Surname length is checked against 3 and 120.
			Utils.formHelper.ValidatingString(tbUserNazwisko,3,120,msgBadNazwisko,errorProvider);
		}
		
		private void tbUserHaslo_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Password length is checked against 2 and 15.
			Utils.formHelper.ValidatingString(tbUserHaslo,2,15,msgBadHaslo,errorProvider);
		}

		/// <summary>
		/// Wpisz uzytkownikowi e-mail nbr jako user@
		/// jeżeli user nie ma w email jeszcze nic
		/// </summary>
		private void tbUserPrywatnyemail_Leave(object sender, EventArgs e) {
			// Only fills the login e-mail when it holds fewer than 3 characters, so a typed value
			// is not overwritten.
			if (tbUserEmail.Text.Length <3) {
				string addr=tbUserPrywatnyemail.Text;
				if (Utils.Validation.IsValidEmail(addr)) {
					int k=addr.IndexOf('@');
					k=addr.IndexOf('.',k);
					tbUserEmail.Text=addr.Substring(0,k);
				}
			}
		}

		private void tbUserID_KeyPress(object sender, KeyPressEventArgs e) {
			// Enter in the ID box runs the ID search; the handler receives null EventArgs.
			if (e.KeyChar == '\r') bUserFindID_Click(sender,null);
		}

		private void tbUserEmail_KeyPress(object sender, KeyPressEventArgs e) {
			// Enter in the login e-mail box runs the e-mail search the same way.
			if (e.KeyChar == '\r') bUserFindEmail_Click(sender,null);
		}

		private void tbUserID_TextChanged(object sender, EventArgs e) {
			// Any edit of the ID, including one made by binding, marks it as not coming from a
			// search; the search handlers set Tag back to 1 as their last step.
			tbUserID.Tag=0;
		}

		/// <summary>
		/// Znajdź użytkownika o podanym numerze ID
		/// </summary>
		private void bUserFindID_Click(object sender, System.EventArgs e) {
			// The ID is parsed with the pl-PL culture.
			int ID=int.Parse(tbUserID.Text, ActualCulture);
			// The user is fetched by number, with false as the second argument.
			Bec.User workerUser=Bec.Logic.GetUser(ID,false);
			if (workerUser == null)
				Utils.formHelper.Error(msgUserNotFound);
			else	{
				try {
					// SelfCheck signals problems with ArgumentException; its message is shown and
					// the form is left unchanged.
					workerUser.SelfCheck();
				}
				catch (ArgumentException ex) {
					Utils.formHelper.Error(msgSelfCheckError+ex.Message);
					return;
				}
				if (Utils.formHelper.Validation(workerUser.Validate())) {
					// Refreshes the role cache first, so the loop below can find the user's role
					// in the current list and select it.
					cbUserRola_DropDown(sender,e);
					for (int k=0; k<role.Length; k++)
						if (role[k].ID == workerUser.IDrola) {
							workerUser.rola=role[k];
							cbUserRola.SelectedIndex=k;
							break;
						}
					actualUser=workerUser;
					// 'm' selects index 0; any other code selects index 1.
					cbUserPlec.SelectedIndex=(workerUser.plec == 'm')?0:1;
					Utils.formHelper.Bind2TB(tbUserID,workerUser,"ID");
					Utils.formHelper.Bind2TB(tbUserPrywatnyemail,workerUser,"prywatnyemail");
					Utils.formHelper.Bind2TB(tbUserEmail,workerUser,"email");
					Utils.formHelper.Bind2TB(tbUserNazwisko,workerUser,"nazwisko");
					Utils.formHelper.Bind2TB(tbUserHaslo,workerUser,"haslo");
					tbUserDatalogowania.Text=Utils.formHelper.Date2String(workerUser.datalogowania);
					// Set after Bind2TB has written the ID, because that write fires TextChanged,
					// which resets Tag to 0.
					tbUserID.Tag=1;
				}
			}
		}

		/// <summary>
		/// Znajdź użytkownika o podanym adresie e-mail
		/// </summary>
		private void bUserFindEmail_Click(object sender, System.EventArgs e) {
			string email=tbUserEmail.Text;
			// Fewer than 3 characters does not trigger a search.
			if (email.Length<3) return;
			Bec.User workerUser=Bec.Logic.GetUser(email,false);
			if (workerUser == null)
				Utils.formHelper.Error(msgUserNotFound);
			else	{
				try {
					workerUser.SelfCheck();
				}
				catch (ArgumentException ex) {
					Utils.formHelper.Error(msgSelfCheckError+ex.Message);
					return;
				}
				if (Utils.formHelper.Validation(workerUser.Validate())) {
					// The role is fetched by ID first; if the cached list has the same ID, that
					// cached object replaces it and the combo is set.
					workerUser.rola=Bec.Logic.GetRola(workerUser.IDrola);
					cbUserRola_DropDown(sender,e);
					for (int k=0; k<role.Length; k++)
						if (role[k].ID == workerUser.IDrola) {
							workerUser.rola=role[k];
							cbUserRola.SelectedIndex=k;
							break;
						}
					actualUser=workerUser;
					cbUserPlec.SelectedIndex=(workerUser.plec == 'm')?0:1;
					Utils.formHelper.Bind2TB(tbUserID,workerUser,"ID");
					Utils.formHelper.Bind2TB(tbUserPrywatnyemail,workerUser,"prywatnyemail");
					Utils.formHelper.Bind2TB(tbUserEmail,workerUser,"email");
					Utils.formHelper.Bind2TB(tbUserNazwisko,workerUser,"nazwisko");
					Utils.formHelper.Bind2TB(tbUserHaslo,workerUser,"haslo");
					tbUserDatalogowania.Text=Utils.formHelper.Date2String(workerUser.datalogowania);
					// Set last for the same reason as in the ID search: binding the ID text resets
					// Tag.
					tbUserID.Tag=1;
				}
			}
		}

		/// <summary>
		/// Zapisz użytkownika
		/// ID nie może się zmieniać - jeżeli zostało zmienione, anuluj
		/// </summary>
		private void bUserSave_Click(object sender, System.EventArgs e) {
			// Nothing is saved until a search has loaded a user.
			if (actualUser == null) return;
			//sprawdź kontrolki
			if (Utils.formHelper.ErrorInControls(errorProvider,
				new Control[]{tbUserPrywatnyemail,tbUserEmail,tbUserNazwisko,tbUserHaslo})) return;
			// Tag 0 means the ID box was edited after the search, so the shown data might not
			// belong to that ID.
			if ((int)tbUserID.Tag==0) {
				Utils.formHelper.Info("Zmieniono pole ID, operacja anulowana");
				return;
			}
			// The gender and role are taken from the combos at save time; the other fields reach
			// actualUser through the bindings.
			actualUser.plec=(cbUserPlec.SelectedIndex==0)?'m':'k';
			actualUser.IDrola=role[cbUserRola.SelectedIndex].ID;
			//sprawdz segment
			if (Utils.formHelper.Validation(actualUser.Validate())) {
				try {
					Cursor.Current=Cursors.WaitCursor;
					Cursor.Show();
					int updated=Bec.Logic.SaveUser(actualUser);
					// SaveUser returns how many records were updated; only exactly 1 counts as
					// success.
					Utils.formHelper.Info((updated==1)?"Zapisano":"Nie udało się zapisać" );
					if (updated==1) {
						// Clearing actualUser after a save means a second click does nothing until
						// another search.
						actualUser=null;
						Utils.formHelper.ClearTB(tbUserID);
						Utils.formHelper.ClearTB(tbUserPrywatnyemail);
						Utils.formHelper.ClearTB(tbUserEmail);
						Utils.formHelper.ClearTB(tbUserNazwisko);
						Utils.formHelper.ClearTB(tbUserHaslo);
						Utils.formHelper.ClearTB(tbUserDatalogowania);
					}
				}
				finally {
					Utils.formHelper.EndJobs();
				}
			}
		}

		/// <summary>
		/// Dodaj uzytkownika 
		/// </summary>
		private void bUserAdd_Click(object sender, System.EventArgs e) {
			if (Utils.formHelper.ErrorInControls(errorProvider,
				new Control[]{tbUserPrywatnyemail,tbUserEmail,tbUserNazwisko,tbUserHaslo})) return;
			// The new user gets its fields from the text boxes, with combo index 0 giving 'm' and
			// any other index 'k'.
			Bec.User newUser=Bec.EntityFactory.CreateUser(
				tbUserEmail.Text,
				tbUserPrywatnyemail.Text,
				tbUserNazwisko.Text,
				tbUserHaslo.Text,
				(cbUserPlec.SelectedIndex==0)?'m':'k');
			newUser.datalogowania=DateTime.Now;
			newUser.ID=1;
			// A role is required; the cache is empty until the role drop-down has been opened or a
			// search has run.
			if (role == null || cbUserRola.SelectedIndex < 0) {
				Utils.formHelper.Error("Wybierz rolę użytkownika");
				return;
			}
			newUser.rola=role[cbUserRola.SelectedIndex];
			newUser.IDrola=newUser.rola.ID;
			try {
				// SelfCheck runs after the role and ID are filled in, so it sees a complete
				// object.
				newUser.SelfCheck();
			}
			catch (ArgumentException ex) {
				Utils.formHelper.Error(msgSelfCheckError+ex.Message);
				return;
			}
			//sprawdz segment
			if (Utils.formHelper.Validation(newUser.Validate())) {
				try {
					Cursor.Current=Cursors.WaitCursor;
					Cursor.Show();
					// AddUser returns the new user's ID; only ApplicationException from it is
					// caught and shown.
					int newID=Bec.Logic.AddUser(newUser);
					Application.DoEvents();
					Utils.formHelper.Info("Dodano użytkownika pod ID = "+newID);
					Utils.formHelper.ClearTB(tbUserID);
					// Writing the new ID fires TextChanged and sets Tag to 0, so saving this user
					// needs a search first.
					tbUserID.Text=newID.ToString();
					Utils.formHelper.ClearTB(tbUserPrywatnyemail);
					Utils.formHelper.ClearTB(tbUserHaslo);
					Utils.formHelper.ClearTB(tbUserDatalogowania);
				}
				catch (ApplicationException ex) {
					Utils.formHelper.Error("Wystąpił błąd przy dodawaniu:\n"+ex.Message);					
				}
				finally {
					Utils.formHelper.EndJobs();
				}
			}
		}

		/// <summary>
		/// The user shown on the tab; set by the two searches and cleared by a successful save.
		/// </summary>
		Bec.User actualUser=null;
		/// <summary>
		/// Time of the last role load, compared by cbUserRola_DropDown against a 120-second limit.
		/// </summary>
		DateTime roleAge=DateTime.MinValue;
		/// <summary>
		/// Cached roles, in the same order as the items of cbUserRola.
		/// </summary>
		Bec.Rola[] role=null;
		#endregion tpUsers event handlers
		
		#region tpSale event handlers
		/// <summary>
		/// Loads the Sale table like the other tabs and attaches SaleOnColumnChanged to the new
		/// table.
		/// </summary>
		private void bSaleRefresh_Click(object sender, System.EventArgs e) {
			Cursor.Current=Cursors.WaitCursor;
			Cursor.Show();
			try {
				DataSet DS=Data.DBHelper.ExecuteSelectDS(Data.DalcHelper.SaleSelect);
				DataTable DT=DS.Tables[0];
				DT.Columns[0].AutoIncrementSeed=0;
				DT.Columns[0].AutoIncrementStep=-1;
				DT.PrimaryKey=new DataColumn[]{DT.Columns[0]};
				DT.ColumnChanged+=new DataColumnChangeEventHandler(SaleOnColumnChanged);
				Utils.formHelper.BindGrid2Table(dgSale,DS);
				dgSale.DataSource=DS.Tables[0];
				lSaleIlosc.Text=msgCount+DT.Rows.Count;
				Utils.formHelper.AdjustDataGrid(dgSale,this.BindingContext);
			}
			finally {
				Utils.formHelper.EndJobs();
			}
		}
		
		private void SaleOnColumnChanged(object sender, DataColumnChangeEventArgs args) {
			// A grid edit leaving the name at 2 characters or fewer, for example "ab", is
			// cancelled with an error.
			if (args.Column.ColumnName == "nazwa" && 
				args.ProposedValue.ToString().Length <= 2) {
				args.Row.CancelEdit();
				Utils.formHelper.Error("Nazwa sali jest za krótka.");
			}
		}

		private void bSaleUsun_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgSale.DataSource;
			if (DT == null) return;
			// Takes the row through the view, because the grid's index counts visible rows only.
			DataRow DR=DT.DefaultView[dgSale.CurrentRowIndex].Row;
			DR.Delete();
			lSaleIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bSaleAdd_Click(object sender, System.EventArgs e) {
			// The name and the Opiekun box must pass their validation before a room is added.
			if (Utils.formHelper.ErrorInControls(errorProvider,  new Control[]{tbSaleName,tbSaleOpiekun})) 
				return;
			DataTable DT=(DataTable)dgSale.DataSource;
			if (DT == null) return;
			int numer,miejsc;
			// Number and seat count are converted with the pl-PL culture; the NumberValidator
			// components are attached to these two boxes.
			numer=System.Convert.ToInt32(tbSaleNumer.Text,ActualCulture);
			miejsc=System.Convert.ToInt32(tbSaleMiejsc.Text,ActualCulture);
			DataRowCollection drc=DT.Rows;
			// A room number must be unique within the loaded table, rows marked deleted aside. On a
			// duplicate the number field is selected for correction.
			for(int k=0;k<drc.Count;k++)
				if (drc[k].RowState!=DataRowState.Deleted && int.Parse(drc[k]["numer"].ToString(),ActualCulture)==numer) {
					Utils.formHelper.Error("Taki numer sali już istnieje");
					tbSaleNumer.Select(0,tbSaleNumer.Text.Length);
					return;
				}
			// Six values in the table's column order: next ID, name, number, the Opiekun text, an
			// empty string, seats.
			drc.Add(new object[]{
				Data.DBHelper.LastRowID(drc)+1,tbSaleName.Text,numer,tbSaleOpiekun.Text,"",miejsc});
			lSaleIlosc.Text=msgCount+DT.DefaultView.Count;
		}

		private void bSaleSave_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgSale.DataSource;
			if (DT == null) return;
			// Sends all room changes under the table name Sale and logs rows left with errors.
			Data.DalcPulpit.UpdateSale("Sale",DT);
			foreach (DataRow R in DT.Rows) {
				if (R.HasErrors && R.RowState!=DataRowState.Deleted)
					Utils.formHelper.AddLog(tbLog,string.Format(msgRowError,R[0],R.RowError));
			}
			if (cbSaleAuto.Checked)
				bSaleRefresh_Click(sender, e);
		}

		private void bSaleCancel_Click(object sender, System.EventArgs e) {
			DataTable DT=(DataTable)dgSale.DataSource;
			if (DT == null) return;
			DT.RejectChanges();
			// Rows.Count is correct after RejectChanges, as no row remains marked deleted.
			lSaleIlosc.Text=msgCount+DT.Rows.Count;
		}

		private void bSaleFind_Click(object sender, System.EventArgs e) {
			string s=tbSaleFind.Text;
			if (s.Length == 0) return;
			// Searches the nazwa column, remembering the hit in lastSaleRow.
			Utils.formHelper.FindRow(dgSale,"nazwa",s,ref lastSaleRow);
		}

		private void tbSaleName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Room names are checked against 2 and 60.
			Utils.formHelper.ValidatingString(tbSaleName,2,60,msgBadLength,errorProvider);
		}

		private void tbSaleOpiekun_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// The Opiekun text is checked against 2 and 100.
			Utils.formHelper.ValidatingString(tbSaleOpiekun,2,100,msgBadLength,errorProvider);
		}
		
		/// <summary>
		/// Persists between room searches and is passed to FindRow by reference.
		/// </summary>
		DataRow lastSaleRow=null;
		#endregion tpSale event handlers
		
		#region tpGroup event handlers
		private void bGrupyRefresh_Click(object sender, System.EventArgs e) {
			Bec.Grupa[] grupy=Bec.Logic.GetGrupy();
			// The grid shows the array directly; its table style's mapping name "Grupa[]" is how
			// DataGrid matches a style to an array of that type.
			dgGrupy.DataSource=grupy;

			Bec.Sala[] sale=Bec.Logic.GetSale();
			// Rooms are shown by numer and carry ID; the combo items are Sala objects, which
			// dgGrupy_CurrentCellChanged casts back.
			Utils.formHelper.Bind2CB(cbGrupySala,sale,"numer","ID");
			
			int RolaProw=Bec.Logic.GetRolaProwadzacy();
			// Only users of the role that GetRolaProwadzacy returns are listed, shown by surname.
			Bec.User[] prowadzacy=Bec.Logic.GetUsers(RolaProw);
			Utils.formHelper.Bind2CB(cbGrupyProwadzacy,prowadzacy,"nazwisko","ID");

			// Syncs both combos with the group under the cursor right after loading.
			dgGrupy_CurrentCellChanged(sender,e);
		}

		private void dgGrupy_CurrentCellChanged(object sender, System.EventArgs e) {
			// Runs on every cell move and maps the group's room and lecturer IDs to combo
			// positions by linear search.
			Bec.Grupa[] grupy=(Bec.Grupa[])dgGrupy.DataSource;
			if (grupy == null) return;
			Bec.Grupa grp=grupy[dgGrupy.CurrentRowIndex];
			ComboBox.ObjectCollection cbItems=cbGrupySala.Items;
			int k,j=-1;
			for (k=0;k<cbItems.Count;k++) {
				if (grp.IDsala == ((Bec.Sala)cbItems[k]).ID) {
					j=k; break;
				}
			}
			// An ID with no matching room leaves the combo empty (index -1) and stops; the
			// lecturer combo keeps its earlier selection.
			cbGrupySala.SelectedIndex=j;
			if (j < 0) {
				Utils.formHelper.Error("Nie znaleziono sali tej grupy");
				return;
			}
			
			cbItems=cbGrupyProwadzacy.Items;
			j=-1;
			for (k=0;k<cbItems.Count;k++) {
				if (grp.IDprowadzacy == ((Bec.User)cbItems[k]).ID) {
					j=k; break;
				}
			}
			if (j<0)
				Utils.formHelper.Error("Nie znaleziono prowadzącego tej grupy");
			// A missing lecturer gives an error and an empty selection.
			cbGrupyProwadzacy.SelectedIndex=j;
		}

		private void bGrupySave_Click(object sender, System.EventArgs e) {
			Bec.Grupa[] grupy=(Bec.Grupa[])dgGrupy.DataSource;
			if (grupy == null) return;
			// A combo left empty (the group's room or lecturer was not found) has nothing to save.
			if (cbGrupyProwadzacy.SelectedIndex < 0 || cbGrupySala.SelectedIndex < 0) {
				Utils.formHelper.Error("Wybierz salę i prowadzącego");
				return;
			}
			Bec.Grupa grp=grupy[dgGrupy.CurrentRowIndex];
			// The chosen objects and their IDs are written into the group in the array, so the
			// grid holds the change even if the save fails.
			grp.prowadzacy=(Bec.User)cbGrupyProwadzacy.Items[cbGrupyProwadzacy.SelectedIndex];
			grp.sala=(Bec.Sala)cbGrupySala.Items[cbGrupySala.SelectedIndex];
			grp.IDprowadzacy=grp.prowadzacy.ID;
			grp.IDsala=grp.sala.ID;
			try {
				grp.SelfCheck();
			}
			catch (ArgumentException ex) {
				Utils.formHelper.Error(msgSelfCheckError+ex.Message);
				return;
			}
			// The group, then its room, then its lecturer are validated in that order; the first
			// failure stops the chain and nothing is saved.
			if (Utils.formHelper.Validation(grp.Validate()) &&
				Utils.formHelper.Validation(grp.sala.Validate()) &&
				Utils.formHelper.Validation(grp.prowadzacy.Validate())) {
				try {
					Cursor.Current=Cursors.WaitCursor;
					Cursor.Show();
					// SaveGrupa returns the number of updated records; exactly 1 means saved, and
					// any exception is shown instead of propagating.
					int updated=Bec.Logic.SaveGrupa(grp);
					Utils.formHelper.Info((updated==1)?"Zapisano":"Nie udało się zapisać" );
				}
				catch (Exception ex) {
					Utils.formHelper.Error("Nie udało się zapisać:\n"+ex.Message);
				}
				finally {
					Utils.formHelper.EndJobs();
				}
			}
		}
		#endregion
		
		#region static fields
		/// <summary>
		/// Kultura używana do formatowania
		/// </summary>
		public static readonly System.Globalization.CultureInfo ActualCulture=
			new System.Globalization.CultureInfo("pl-PL");
		#endregion		
		
		#region const
		/// <summary>
		/// Prefix for the count labels, giving for example "Ilość : 12".
		/// </summary>
		static readonly string msgCount="Ilość : ";
		/// <summary>
		/// Format for update errors: {0} is the row's first column, {1} its RowError text.
		/// </summary>
		static readonly string msgRowError="Błąd w ID={0} : {1}";
		static readonly string msgSelfCheckError="Wystąpił błąd w krotce: ";
		static readonly string msgBadEmail="Podano zły e-mail";
		static readonly string msgBadNazwisko="Podano za któtkie lub na długie nazwisko";
		static readonly string msgBadLength="Podano za któtką lub za długą nazwę";
		static readonly string msgBadHaslo="Podano za któtkie lub na długie hasło";
		static readonly string msgUserNotFound="Nie znaleziono takiego użytkownika";
		#endregion
	}
}
