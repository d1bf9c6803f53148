/*
 * Shows a scan image and collects up to two clicked pixels. The constructor loads
 * <path>/<fileName>.bmp, first asking UserControlJoinB.getImage to produce it when the file is
 * missing, and marks the expected pixel. Clicks fill Xtarget/Ytarget and, for the fls format only,
 * XTarget2/YTarget2. OK closes the form only once target 1 has been clicked; the caller reads the
 * properties afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Immagine della scansione per la georeferenziazione: la croce rossa segna il pixel atteso del
    /// punto di appoggio; il primo click sceglie il target 1, il secondo (FARO) il target 2.
    /// </summary>
    public class PointCloud_ImgForm : Form
    {
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        FormatType _format;

        /// <summary>
        /// -1 means not clicked.
        /// </summary>
        public int Xtarget { get; private set; } = -1;
        public int Ytarget { get; private set; } = -1;
        public int XTarget2 { get; private set; } = -1;
        public int YTarget2 { get; private set; } = -1;

        private UserControlImg userControlImg1;
        private NumericUpDown numericUpDown_zoom;
        private Label label_zoom;
        private Label label_target;
        private Button button_ok;
        private Button button_cancel;

        public PointCloud_ImgForm(int resultObjID, int width, int widthPolling, int height, string path, string fileName, int xstart, int ystart,
            int target1x, int target1y, FormatType format)
        {
            InitializeComponent();
            _format = format;
            Text = _diz.TrMsg(Text);
            button_cancel.Text = _diz.TrMsg(button_cancel.Text);
            label_target.Text = _diz.TrMsg(label_target.Text);

            string bmp = Path.Combine(path, fileName + ".bmp");
            string ext = "";
            // If the .bmp is missing and getImage fails, the control is left with no bitmap. Zfbmp
            // is set only when assignImage succeeds.
            if (File.Exists(bmp) || new UserControlJoinB(format).getImage(Path.Combine(path, fileName), fileName, ref ext, format))
            {
                Bitmap b = null;
                if (new UserControlJoinB(format).assignImage(ref b, bmp))
                    userControlImg1.Zfbmp = b;
            }
            userControlImg1.XTarget = target1x;
            userControlImg1.YTarget = target1y;
            // il punto atteso e' il primo punto disegnato (croce rossa), l'ultimo click il verde
            if (target1x >= 0 && target1y >= 0)
                userControlImg1.Pts.Add(new Point(target1x + (int)userControlImg1.XOriginImg, target1y + (int)userControlImg1.YOriginImg));
        }

        private void userControlImg1_EventLeftButtonClick(object sender, MyEventArgs args)
        {
            // For fls, the first click sets target 1 and every later click overwrites target 2.
            // For other formats each click replaces target 1.
            if (_format == FormatType.fls && Xtarget >= 0)
            {
                XTarget2 = args.XPos;
                YTarget2 = args.YPos;
            }
            else
            {
                Xtarget = args.XPos;
                Ytarget = args.YPos;
            }
            // The Target 2 part appears only after a second click.
            label_target.Text = "Target 1: " + Xtarget + ", " + Ytarget + (XTarget2 >= 0 ? "   Target 2: " + XTarget2 + ", " + YTarget2 : "");
        }

        private void numericUpDown_zoom_ValueChanged(object sender, EventArgs e)
        {
            // The zoom box limits the scale to the range 0.1 to 10.
            userControlImg1.ScalaDisegno = (float)numericUpDown_zoom.Value;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Without target 1 the form stays open. Setting DialogResult closes the modal form.
            if (Xtarget < 0)
            {
                MessageBox.Show(_diz.TrMsg("Selezionare il target sull'immagine."));
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            userControlImg1 = new UserControlImg();
            numericUpDown_zoom = new NumericUpDown();
            label_zoom = new Label();
            label_target = new Label();
            button_ok = new Button();
            button_cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numericUpDown_zoom).BeginInit();
            SuspendLayout();
            //
            // userControlImg1
            //
            userControlImg1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            userControlImg1.AutoSize = false;
            userControlImg1.BorderStyle = BorderStyle.FixedSingle;
            userControlImg1.DrawPoint = true;
            userControlImg1.IsPickpoint = false;
            userControlImg1.Location = new Point(8, 8);
            userControlImg1.Name = "userControlImg1";
            userControlImg1.Size = new Size(684, 400);
            userControlImg1.EventLeftButtonClick += new UserControlImg.LeftButtonClick(userControlImg1_EventLeftButtonClick);
            //
            // label_zoom
            //
            label_zoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label_zoom.AutoSize = true;
            label_zoom.Location = new Point(8, 422);
            label_zoom.Text = "Zoom";
            //
            // numericUpDown_zoom
            //
            numericUpDown_zoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            numericUpDown_zoom.DecimalPlaces = 1;
            numericUpDown_zoom.Increment = 0.1M;
            numericUpDown_zoom.Minimum = 0.1M;
            numericUpDown_zoom.Maximum = 10;
            numericUpDown_zoom.Value = 1;
            numericUpDown_zoom.Location = new Point(50, 418);
            numericUpDown_zoom.Size = new Size(50, 20);
            numericUpDown_zoom.ValueChanged += new EventHandler(numericUpDown_zoom_ValueChanged);
            //
            // label_target
            //
            label_target.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label_target.AutoSize = true;
            label_target.Location = new Point(120, 422);
            label_target.Name = "label_target";
            label_target.Text = "Cliccare il target sull'immagine";
            //
            // button_ok
            //
            button_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_ok.Location = new Point(536, 416);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(75, 23);
            button_ok.Text = "OK";
            button_ok.Click += new EventHandler(button_ok_Click);
            //
            // button_cancel
            //
            button_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Location = new Point(617, 416);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(75, 23);
            button_cancel.Text = "Annulla";
            //
            // PointCloud_ImgForm
            //
            CancelButton = button_cancel;
            ClientSize = new Size(700, 448);
            Controls.Add(userControlImg1);
            Controls.Add(label_zoom);
            Controls.Add(numericUpDown_zoom);
            Controls.Add(label_target);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            Name = "PointCloud_ImgForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Immagine della scansione";
            ((System.ComponentModel.ISupportInitialize)numericUpDown_zoom).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
