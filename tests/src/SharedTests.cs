/*
 * Tests the message dictionary, the CD folder path, and alignments and title blocks loaded from an
 * XML drawing. The dictionary test writes a per-DLL table and a Language.set file, then checks
 * which column TrMsg returns. The alignment tests start the host on Dwg, find entities by handle
 * through Id and load them through the factories. They then check the data read back, the point at
 * a chainage, and the environment and UCS origin each activation leaves on the drawing.
 */
using System;
using System.IO;
using CadHost;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    public class SharedTests
    {
        [Fact]
        public void Translator_LanguageFromLanguageSet_FallsBackToTheItalianKey()
        {
            string cd = Suite.NewCdPath();
            Directory.CreateDirectory(cd + "Dizionari");
            // The header row names two columns, and each row maps the Italian key to its English
            // text; the third row has more fields than the header, yet the lookups below still
            // work.
            File.WriteAllText(cd + "Dizionari/wgatutility.txt", "ITA#ENG\nAttendere#Please wait\nriga#con#troppi#campi\n");

            // no Language.set: Italian
            Assert.Equal("Attendere", IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll").TrMsg("Attendere"));

            File.WriteAllText(cd + "Language.set", "ENG\n");
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            Assert.Equal("Please wait", diz.TrMsg("Attendere"));
            Assert.Equal("Non tradotto", diz.TrMsg("Non tradotto"));
            // a DLL with no table keeps the key
            Assert.Equal("Attendere", IDizionarioFactoryMgd.getFactory().getDizionario("geimp.dll").TrMsg("Attendere"));
        }

        [Fact]
        public void CDPath_ComesFromTheSettingWithItsSeparator_SameForTheCadBinding()
        {
            // A fresh GUID in the folder name gives a path that does not exist, which the last
            // assertion relies on.
            string dir = Path.Combine(Path.GetTempPath(), "cdpath-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(CDProjectManager.CD_PATH_SETTING, dir);
            // The setting holds the folder with no trailing separator, and GetCDPath appends one,
            // so callers join file names by plain concatenation.
            Assert.Equal(dir + Path.DirectorySeparatorChar, CDProjectManager.Utils().GetCDPath());
            Assert.Equal(CDProjectManager.Utils().GetCDPath(), CADFactory.GetGeneralUtils().GetCDPath());
            // the folder does not exist: the suite is not initialised
            Assert.False(CDProjectManager.IsCDInizializzato());
        }

        /// <summary>
        /// A1 carries the xdata and data codes that make it the alignment ASSE1, while A2 has
        /// neither. B1 and B2 insert CD-RR1 and CD-SE1, both with OBJ1 naming ASSE1.
        /// </summary>
        const string Dwg = @"<drawing>
  <block name='CD-RR1'><attdef tag='OBJ1'/></block>
  <block name='CD-SE1'><attdef tag='OBJ1'/><attdef tag='OBJ2'/></block>
  <entity type='POLYLINE' handle='A1'>
    <pt>0,0</pt><pt>100,0</pt><pt>100,50</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>1</i></xdata>
    <data code='22400'>ASSE1</data><data code='22403'>Strada</data><data code='22401'>2</data><data code='22153'>1000</data>
  </entity>
  <entity type='POLYLINE' handle='A2'><pt>0,0</pt><pt>1,1</pt></entity>
  <entity type='INSERT' handle='B1' block='CD-RR1'><pt>300,400</pt><att tag='OBJ1'>ASSE1</att></entity>
  <entity type='INSERT' handle='B2' block='CD-SE1'><pt>700,800</pt><att tag='OBJ1'>ASSE1</att><att tag='OBJ2'>S1</att></entity>
</drawing>";

        /// <summary>
        /// Selects every entity with the _X filter and compares ASCII handles one by one, returning
        /// null when none matches.
        /// </summary>
        static IEntityIDMgd Id(string handle)
        {
            CADDatoArrayMgd all = new CADDatoArrayMgd();
            CADFactory.GetEntityUtils().SSGetEntity(all, "_X", null, null, null);
            foreach (CADDatoArrayMgd.CADDato d in all)
            {
                string h = "";
                d.GetEntityID().GetAsciiHandle(ref h);
                if (h == handle)
                    return d.GetEntityID();
            }
            return null;
        }

        [Fact]
        public void Alignment_LoadsItsDataAndGeometryFromTheDrawing()
        {
            Suite.Start(Dwg);
            ITracciato tr = (ITracciato)ITracciatoFactoryMgd.getFactory(0).getTracciato(0);
            Assert.NotEqual(0, tr.caricaDaId(Id("A1")));

            DatoMgd d = new DatoMgd();
            tr.getDato(22400, d);
            Assert.Equal("ASSE1", d.stringa);
            tr.getDato(22403, d);
            Assert.Equal("Strada", d.stringa);
            Assert.Equal(2, tr.getTipoTracciato());
            d = new DatoMgd { tipo = 22154 };
            // Only the lowest bit of the return value is checked. 1150 is the 1000 stored under
            // code 22153 plus the polyline's length of 100 + 50.
            Assert.Equal(1, tr.getDato(d) & 1);
            Assert.Equal(1150.0, d.reale, 6);

            // chainage 1120 lies 20 m along the second (northward) segment: its tangent is at 90° from x
            Point3DMgd c = new Point3DMgd();
            double az = -1, r = -1;
            Assert.Equal(1, tr.getDatiAProg(1120, c, ref az, null, ref r));
            Assert.Equal(100, c.x, 6);
            Assert.Equal(20, c.y, 6);
            Assert.Equal(Math.PI / 2, az, 6);
            // 999 lies before the first chainage of 1000, so no point is found.
            Assert.Equal(0, tr.getDatiAProg(999, c, ref az, null, ref r));

            // a polyline without the alignment's data is no alignment
            Assert.Equal(0, ((ITracciato)ITracciatoFactoryMgd.getFactory(0).getTracciato(0)).caricaDaId(Id("A2")));
        }

        [Fact]
        public void Environments_ProfileTitleBlockAndSectionTitleBlockBecomeCurrent()
        {
            Drawing dwg = Suite.Start(Dwg);
            ITracciato tr = (ITracciato)ITracciatoFactoryMgd.getFactory(0).getTracciato(0);
            tr.caricaDaId(Id("A1"));

            IGestioneOggettoMgd prof = tr.getCartiglioProfilo();
            Assert.True(prof.isValido());
            prof.Attiva();
            Assert.Equal("CD_RR", dwg.Ambiente);
            // The profile title block's insertion point, x = 300, becomes the UCS origin.
            Assert.Equal("B1", dwg.AmbienteHandle);
            Assert.Equal(300, dwg.UcsOrigin.X);

            IGestioneOggettoMgd go = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory(4).getGestioneOggetto(0);
            go.caricaDaId(Id("B2"));
            go.Attiva();
            Assert.Equal("CD_SE", dwg.Ambiente);
            Assert.Equal(800, dwg.UcsOrigin.Y);

            go.caricaDaId(Id("A1"));
            // AttivaWCS on the alignment sets the plan environment and puts the origin back at 0.
            go.AttivaWCS();
            Assert.Equal("CD_PX", dwg.Ambiente);
            Assert.Equal(0, dwg.UcsOrigin.X);

            // no profile title block for this alignment
            dwg.Find("B1").Attributes[0].Value = "ALTRO";
            // The second call does not reuse the earlier result: once B1's OBJ1 no longer names
            // ASSE1, no CD-RR1 insert belongs to this alignment.
            Assert.Null(tr.getCartiglioProfilo());
        }
    }
}
