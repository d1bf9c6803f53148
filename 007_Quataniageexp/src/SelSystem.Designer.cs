using System; 
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using Quatania.ProjectManager;

namespace Quatania.ge_exp {
    public class SelSystem : System.Windows.Forms.Form {

    StringBuilder _codice;
    StringBuilder _cartSystDesc;
    StringBuilder _cod_proj;
    //Descrizione geoide di origine 
    StringBuilder _geoidcode = new StringBuilder("", 20);
    StringBuilder _originGeoidDesc = new StringBuilder("", 500);
    //Percorso griglia "geotiff"
    StringBuilder _gridfullpath = new StringBuilder("", 500);
    int _geotipoInterp;
    int _geounit;
    ResourceManager _rm;
    altitudeModeEnum _altitudeMode;
    bool _altModeIsChanging;

    public SelSystem() {

        InitializeComponent();

        textBox_cart_origin.Text = "";
        textBox_geoid_origin.Text = "";
    }
    #region PROPRIETA'

    public StringBuilder Codice
    {
        set { _codice = value; }
        get { return _codice; }
    }
    public StringBuilder CartSystDesc
    {
        set { _cartSystDesc = value; }
        get { return _cartSystDesc; }
    }
    public StringBuilder Geoidcode
    {
        set { _geoidcode = value; }
        get { return _geoidcode; }
    }
    public StringBuilder OriginGeoidDesc
    {
        set { _originGeoidDesc = value; }
        get { return _originGeoidDesc; }
    }
    public StringBuilder Gridfullpath
    {
        set { _gridfullpath = value; }
        get { return _gridfullpath; }
    }
    public int GeotipoInterp
    {
        set { _geotipoInterp = value; }
        get { return _geotipoInterp; }
    }
    public int Geounit
    {
        set { _geounit = value; }
        get { return _geounit; }
    }
    public altitudeModeEnum AltitudeMode
    {
        set { _altitudeMode = value; }
        get { return _altitudeMode; }
    }
    public bool AltModeIsChanging
    {
        set { _altModeIsChanging = value; }
        get { return _altModeIsChanging; }
    }
    public bool ForStreetView { get; set; }

    #endregion

    public SelSystem(StringBuilder codice, StringBuilder descrizione, StringBuilder cod_proj, ResourceManager rm, altitudeModeEnum altmode) {
        InitializeComponent();
        _codice = codice;
        CartSystDesc = descrizione;
        _cod_proj = cod_proj;
        _rm = rm;
        AltitudeMode = altmode;
    }
    //********************************************************************************
    //      Button OK
    //********************************************************************************
    private void button_ok_Click(object sender, EventArgs e) {
        DialogResult = DialogResult.OK;
        if (radioBut_ground.Checked) {
            _altitudeMode = altitudeModeEnum.ground;
            Quatania.ge_exp.Properties.Settings.Default.altmode = (int)_altitudeMode;
        }
        else if (radioBut_absolute.Checked) {
                _altitudeMode =  altitudeModeEnum.absolute;
                Quatania.ge_exp.Properties.Settings.Default.altmode = (int)_altitudeMode;
            }
        else if (radioBut_2d3d.Checked) {
            _altitudeMode = altitudeModeEnum.two_d_three_d;
            Quatania.ge_exp.Properties.Settings.Default.altmode = (int)_altitudeMode;
        }
        Quatania.ge_exp.Properties.Settings.Default.Save();
        Close();
    }

    //********************************************
    //          Tasto Cancel
    //********************************************
    private void button_cancel_Click(object sender, EventArgs e) {

        DialogResult = DialogResult.No;
        Close();
    }//end button_cancel_Click
     
    //********************************************
    //          Tasto Help
    //********************************************
    private void button_help_Click(object sender, EventArgs e) {

        //Recupero il path principale di CD
        string path = "\"" + CDProjectManager.Utils().GetCDPath() + "|";
        path = path + "Comando_Pubblica_su_Google_Earth_cdge_.htm" + "\"";
        try {
            //Avvio il comando di help di cd passando il path principale + comando
            Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", path);
        }
        catch {
        }
    }

    //********************************************
    //      Seleziona il sistema di riferimento
    //********************************************
    private void button_sist_Click(object sender, EventArgs e) {

        if (Main.InizializzaDesc(_codice, _cartSystDesc, _cod_proj) == 0) {
            textBox_cart_origin.Text = "";
            return;
        }//end if
        else
            textBox_cart_origin.Text = _cartSystDesc.ToString();
    }//end button_sist_Click

    //********************************************
	//     Apre gestione quote per visualizza
	//     del quota file di origine
	//********************************************
    private void button_geoid_Click(object sender, EventArgs e) {

        //Carica descrizioni del geoide di origine
        StringBuilder geomis_app = new StringBuilder("", 300);	//Attenzione alla dimensione 262 è troppo corta
        if (Main.gestioneQuote(_originGeoidDesc, _geoidcode, ref _geounit, _gridfullpath, ref _geotipoInterp, geomis_app) == 0) {
            textBox_geoid_origin.Text = "";
            return;
        }//end if
        else
            textBox_geoid_origin.Text = _originGeoidDesc.ToString();
    }//end button_geoid_Click
    
    private void SelSystem_Load(object sender, EventArgs e) {

        #region Inizializzazioni stringhe

        Text = _rm.GetString("selsystem_Text");
        label_sist_origin.Text = _rm.GetString("syst_origin");
        label_geoid_origin.Text = _rm.GetString("geoid_origin");
        button_cancel.Text = _rm.GetString("button_cancel_str");
        #endregion

        //ATTENZIONE - Raccogliere sempre descrizione e codice del sistema cartografico
        //att con aggiornamento del descrittore di origine
        #region Gestione altezza

        AltModeIsChanging = true;

        //Aggiorno l'attributo della modalità di visualizzazione della  
        //quota prendendo il valore dal file di settings dell'applicazione
        _altitudeMode = (altitudeModeEnum)Quatania.ge_exp.Properties.Settings.Default.altmode;

        //Controllo tispo altitudeMode letto da settings ,lo reinizializzo 
        //e abilito e disabilito i radio button relativi

        if (AltitudeMode == altitudeModeEnum.ground) {
            radioBut_ground.Checked = true;
            radioBut_absolute.Checked = false;
            radioBut_2d3d.Checked = false;
        }
        else if (AltitudeMode == altitudeModeEnum.absolute) {
            radioBut_ground.Checked = false;
            radioBut_absolute.Checked = true;
            radioBut_2d3d.Checked = false;
        }
        else {
            radioBut_ground.Checked = false;
            radioBut_absolute.Checked = false;
            radioBut_2d3d.Checked = true;
        }
        AltModeIsChanging = false;

        #endregion

        if (ForStreetView) {
            groupBox_elev.Visible = false;
            groupBox_system.Height /= 2;
            Height /= 2;
            Text = "Sistema di origine";
        }

        //Recupero descrizione sistema cartografico di origine se precedentemente definita
        if (Main._originCartSystDesc != "") {

            textBox_cart_origin.Text = Main._originCartSystDesc;
            _codice = new StringBuilder(Main._originCartSystCode);
            _cartSystDesc =new StringBuilder(Main._originCartSystDesc);
        }//end if

        //Recupero descrizione quota di origine se precedentemente definita
        if (Main._originGeoidDesc.ToString() != "") {

            textBox_geoid_origin.Text = Main._originGeoidDesc.ToString();
            this._geoidcode = Main._originGeoidCode;
            _geotipoInterp = Main._originGeoidTipoInterp;
            _gridfullpath = Main._originGeoidGridfullpath;
            _originGeoidDesc = Main._originGeoidDesc;
            _geounit = Main._originGeoidUnit;
        }//end if
    }//end SelSystem_Load

    //************************************************************************
    //     Radio buttons
    //************************************************************************
    //Tasto ground level
    private void radioBut_ground_CheckedChanged(object sender, EventArgs e) {
        if (!AltModeIsChanging) {
            AltModeIsChanging = true;
            if (radioBut_ground.Checked) {
                radioBut_ground.Checked = false;
                radioBut_absolute.Checked = true;
                AltitudeMode = altitudeModeEnum.absolute;
            }
            else {
                radioBut_ground.Checked = true;
                radioBut_absolute.Checked = false;
                AltitudeMode = altitudeModeEnum.ground;
            }
            AltModeIsChanging = false;
        }
    }//end radioBut_ground_CheckedChanged

    //Tasto absolute level
    private void radioBut_absolute_CheckedChanged(object sender, EventArgs e) {
        if (!AltModeIsChanging) {
            AltModeIsChanging = true;
            if (radioBut_absolute.Checked) {
                radioBut_ground.Checked = true;
                radioBut_absolute.Checked = false;
                AltitudeMode = altitudeModeEnum.ground;
            }
            else {
                radioBut_ground.Checked = false;
                radioBut_absolute.Checked = true;
                AltitudeMode = altitudeModeEnum.absolute;
            }
            AltModeIsChanging = false;
        }
    }//end radiobut_absolute_CheckedChanged

    //Tasto 2d e 3d
    private void radioBut_2d3d_CheckedChanged(object sender, EventArgs e) {
        if (!AltModeIsChanging) {
            AltModeIsChanging = true;
            if (radioBut_2d3d.Checked) {
                radioBut_2d3d.Checked = false;
                radioBut_ground.Checked = false;
                radioBut_absolute.Checked = true;
                AltitudeMode = altitudeModeEnum.absolute;
            }
            else {
                radioBut_2d3d.Checked = true;
                radioBut_ground.Checked = false;
                radioBut_absolute.Checked = false;
                AltitudeMode = altitudeModeEnum.two_d_three_d;
            }
            AltModeIsChanging = false;
        }
    }//end radioBut_2d3d_CheckedChanged

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox textBox_cart_origin;
    private System.Windows.Forms.TextBox textBox_geoid_origin;
    private System.Windows.Forms.Label label_sist_origin;
    private System.Windows.Forms.Label label_geoid_origin;
    private System.Windows.Forms.Button button_ok;
    private System.Windows.Forms.Button button_cancel;
    private System.Windows.Forms.Button button_help;
    private System.Windows.Forms.Button button_sist;
    private System.Windows.Forms.Button button_geoid;
    private System.Windows.Forms.RadioButton radioBut_ground;
    private System.Windows.Forms.RadioButton radioBut_absolute;
    private System.Windows.Forms.GroupBox groupBox_system;
    private System.Windows.Forms.GroupBox groupBox_elev;
    private System.Windows.Forms.RadioButton radioBut_2d3d;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelSystem));
        this.textBox_cart_origin = new System.Windows.Forms.TextBox();
        this.textBox_geoid_origin = new System.Windows.Forms.TextBox();
        this.label_sist_origin = new System.Windows.Forms.Label();
        this.label_geoid_origin = new System.Windows.Forms.Label();
        this.button_ok = new System.Windows.Forms.Button();
        this.button_cancel = new System.Windows.Forms.Button();
        this.button_help = new System.Windows.Forms.Button();
        this.button_sist = new System.Windows.Forms.Button();
        this.button_geoid = new System.Windows.Forms.Button();
        this.radioBut_ground = new System.Windows.Forms.RadioButton();
        this.radioBut_absolute = new System.Windows.Forms.RadioButton();
        this.groupBox_system = new System.Windows.Forms.GroupBox();
        this.groupBox_elev = new System.Windows.Forms.GroupBox();
        this.radioBut_2d3d = new System.Windows.Forms.RadioButton();
        this.groupBox_system.SuspendLayout();
        this.groupBox_elev.SuspendLayout();
        this.SuspendLayout();
        // 
        // textBox_cart_origin
        // 
        resources.ApplyResources(this.textBox_cart_origin, "textBox_cart_origin");
        this.textBox_cart_origin.Name = "textBox_cart_origin";
        this.textBox_cart_origin.ReadOnly = true;
        // 
        // textBox_geoid_origin
        // 
        resources.ApplyResources(this.textBox_geoid_origin, "textBox_geoid_origin");
        this.textBox_geoid_origin.Name = "textBox_geoid_origin";
        this.textBox_geoid_origin.ReadOnly = true;
        // 
        // label_sist_origin
        // 
        resources.ApplyResources(this.label_sist_origin, "label_sist_origin");
        this.label_sist_origin.Name = "label_sist_origin";
        // 
        // label_geoid_origin
        // 
        resources.ApplyResources(this.label_geoid_origin, "label_geoid_origin");
        this.label_geoid_origin.Name = "label_geoid_origin";
        // 
        // button_ok
        // 
        resources.ApplyResources(this.button_ok, "button_ok");
        this.button_ok.Name = "button_ok";
        this.button_ok.UseVisualStyleBackColor = true;
        this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
        // 
        // button_cancel
        // 
        resources.ApplyResources(this.button_cancel, "button_cancel");
        this.button_cancel.Name = "button_cancel";
        this.button_cancel.UseVisualStyleBackColor = true;
        this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
        // 
        // button_help
        // 
        resources.ApplyResources(this.button_help, "button_help");
        this.button_help.Name = "button_help";
        this.button_help.UseVisualStyleBackColor = true;
        this.button_help.Click += new System.EventHandler(this.button_help_Click);
        // 
        // button_sist
        // 
        resources.ApplyResources(this.button_sist, "button_sist");
        this.button_sist.Name = "button_sist";
        this.button_sist.UseVisualStyleBackColor = true;
        this.button_sist.Click += new System.EventHandler(this.button_sist_Click);
        // 
        // button_geoid
        // 
        resources.ApplyResources(this.button_geoid, "button_geoid");
        this.button_geoid.Name = "button_geoid";
        this.button_geoid.UseVisualStyleBackColor = true;
        this.button_geoid.Click += new System.EventHandler(this.button_geoid_Click);
        // 
        // radioBut_ground
        // 
        resources.ApplyResources(this.radioBut_ground, "radioBut_ground");
        this.radioBut_ground.Name = "radioBut_ground";
        this.radioBut_ground.TabStop = true;
        this.radioBut_ground.UseVisualStyleBackColor = true;
        this.radioBut_ground.CheckedChanged += new System.EventHandler(this.radioBut_ground_CheckedChanged);
        // 
        // radioBut_absolute
        // 
        resources.ApplyResources(this.radioBut_absolute, "radioBut_absolute");
        this.radioBut_absolute.Name = "radioBut_absolute";
        this.radioBut_absolute.TabStop = true;
        this.radioBut_absolute.UseVisualStyleBackColor = true;
        this.radioBut_absolute.CheckedChanged += new System.EventHandler(this.radioBut_absolute_CheckedChanged);
        // 
        // groupBox_system
        // 
        this.groupBox_system.Controls.Add(this.button_geoid);
        this.groupBox_system.Controls.Add(this.button_sist);
        this.groupBox_system.Controls.Add(this.label_geoid_origin);
        this.groupBox_system.Controls.Add(this.label_sist_origin);
        this.groupBox_system.Controls.Add(this.textBox_geoid_origin);
        this.groupBox_system.Controls.Add(this.textBox_cart_origin);
        resources.ApplyResources(this.groupBox_system, "groupBox_system");
        this.groupBox_system.Name = "groupBox_system";
        this.groupBox_system.TabStop = false;
        // 
        // groupBox_elev
        // 
        this.groupBox_elev.Controls.Add(this.radioBut_2d3d);
        this.groupBox_elev.Controls.Add(this.radioBut_absolute);
        this.groupBox_elev.Controls.Add(this.radioBut_ground);
        resources.ApplyResources(this.groupBox_elev, "groupBox_elev");
        this.groupBox_elev.Name = "groupBox_elev";
        this.groupBox_elev.TabStop = false;
        // 
        // radioBut_2d3d
        // 
        resources.ApplyResources(this.radioBut_2d3d, "radioBut_2d3d");
        this.radioBut_2d3d.Name = "radioBut_2d3d";
        this.radioBut_2d3d.TabStop = true;
        this.radioBut_2d3d.UseVisualStyleBackColor = true;
        this.radioBut_2d3d.CheckedChanged += new System.EventHandler(this.radioBut_2d3d_CheckedChanged);
        // 
        // SelSystem
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.groupBox_elev);
        this.Controls.Add(this.groupBox_system);
        this.Controls.Add(this.button_help);
        this.Controls.Add(this.button_cancel);
        this.Controls.Add(this.button_ok);
        this.Name = "SelSystem";
        this.Load += new System.EventHandler(this.SelSystem_Load);
        this.groupBox_system.ResumeLayout(false);
        this.groupBox_system.PerformLayout();
        this.groupBox_elev.ResumeLayout(false);
        this.groupBox_elev.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
        
    }//end class
}//End namespace
