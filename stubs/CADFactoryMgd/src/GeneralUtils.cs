// Stand-in binding (see CADFactory.cs): command line, prompts, view and suite state.
using System.Globalization;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;

namespace Quatania.CADFactoryMgd
{
    class GeneralUtils : IGeneralUtilsMgd
    {
        public void SendToExecute(string script)
        {
            Host.Commands.Send(script);
        }

        public void LockCurDoc(bool lockDoc)
        {
        }

        public void UpdateDisplay()
        {
        }

        public void Prompt(string text)
        {
            Host.Commands.Write(text);
        }

        public int GetPoint(Point3DMgd basePt, string prompt, out Point3DMgd pt)
        {
            Pnt? p = Host.Commands.GetPoint(prompt);
            pt = p == null ? null : Conv.P(p.Value);
            return p == null ? 5000 : 1;
        }

        public int GetReal(string prompt, out double value)
        {
            value = 0;
            while (true)
            {
                string line = Host.Commands.Prompt(prompt);
                if (line == null)
                    return -1;
                if (line.Trim() == "")
                    return 0;
                if (double.TryParse(line.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return 1;
                Host.Commands.Write("Requires a number.");
            }
        }

        public void Zoom(Point3DMgd p1, Point3DMgd p2, string mode)
        {
            if (p1 != null && p2 != null)
                Host.Commands.Send("_zoom\n_w\n" + Conv.P(p1) + "\n" + Conv.P(p2) + "\n");
            else
                Host.Commands.Send("_zoom\n" + mode + "\n");
        }

        public int ReadDbFromFile(out IDatabaseMgd db, string dwgPath)
        {
            db = null;
            try
            {
                db = new DatabaseMgd(Drawing.Load(dwgPath));
                return 1;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        public bool IsCDInizializzato()
        {
            return CDProjectManager.IsCDInizializzato();
        }

        public string GetCDPath()
        {
            return CDProjectManager.Utils().GetCDPath();
        }

        public void SetAmbiente(string ambiente, IEntityIDMgd oggetto, Point3DMgd origine)
        {
            Drawing dwg = Host.Drawing;
            string handle = "";
            oggetto?.GetAsciiHandle(ref handle);
            dwg.Ambiente = ambiente;
            dwg.AmbienteHandle = handle;
            dwg.UcsOrigin = Conv.P(origine);
        }
    }
}
