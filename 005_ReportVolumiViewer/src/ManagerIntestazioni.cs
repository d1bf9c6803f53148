/*
 * Keeps a table of heading codes and their CSV headings in text files of key=value lines, stored
 * under the directory returned by GetCDPath. load reads the working file and loadDefaults reads
 * the factory file. Each of them replaces the shared props dictionary. save writes props back to
 * the working file only. bringUpUI loads the working file and then opens a FormIntestazioni bound
 * to this instance; that form reads and replaces Properties and calls these three methods from its
 * buttons.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Quatania.CADFactoryMgd;

namespace ReportVolumiViewer
{
    public class ManagerIntestazioni
    {
        protected Dictionary<String, String> props = new Dictionary<string, string>();
        protected String factoryPath = "";
        protected String workingPath = "";

        public ManagerIntestazioni()
        {
            String cdPath = this.getCDPath();
            // A null directory becomes empty, so both file names resolve against the process
            // working directory; no separator is added, so a non-null path must already end with
            // one.
            if (cdPath == null) { cdPath = ""; }

            this.factoryPath = cdPath + "CalcVolReport.factory.properties";
            this.workingPath = cdPath + "CalcVolReport.properties";
        }

        public ManagerIntestazioni(String workingRelPath, String defaultRelPath)
        {
            String cdPath = this.getCDPath();
            if (cdPath == null) { cdPath = ""; }

            this.factoryPath = cdPath + defaultRelPath;
            this.workingPath = cdPath + workingRelPath;
        }

        public Dictionary<String, String> Properties
        {
            // A null value leaves the current table in place. Otherwise the caller's dictionary
            // itself becomes props, so later changes to it show up here.
            set { if (value != null) props = value; }
            get { return props; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void load()
        {

            try
            {

                // decodeFile catches its own errors, so a missing or unreadable file gives an
                // empty or partial table rather than the error message.
                props = this.decodeFile(workingPath);

                foreach (String key in props.Keys)
                {
                    Console.WriteLine(key + "=" + props[key]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Si sono verificati degli errori nel caricamento delle impostazioni.", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void save()
        {
            try
            {
                List<String> contentToWrite = new List<String>();

                foreach (String key in props.Keys)
                {
                    // A null value is written as "key=". On reload that line splits into a single
                    // part and is dropped, so empty values do not survive a save and load.
                    contentToWrite.Add(key + "=" + (props[key] != null ? props[key] : ""));
                }

                // The working file is overwritten; the factory file is never written.
                StreamWriter outWriter = new StreamWriter(workingPath);

                foreach (String line in contentToWrite)
                {
                    outWriter.WriteLine(line);
                }

                outWriter.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Errore nel salvataggio del file.\nImpossibile modificare le impostazioni.", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void loadDefaults()
        {
            try
            {
                // This changes the table in memory only; it reaches disk only when save is called.
                props = this.decodeFile(factoryPath);

                foreach (String key in props.Keys)
                {
                    Console.WriteLine(key + "=" + props[key]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Si sono verificati degli errori nel caricamento delle impostazioni.", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void bringUpUI()
        {
            this.load();
            FormIntestazioni formIntestazioni = new FormIntestazioni();
            formIntestazioni.Manager = this;
            formIntestazioni.init();
            formIntestazioni.Show();
        }

        protected String getCDPath()
        {
            return CADFactory.GetGeneralUtils().GetCDPath();
        }

        protected Dictionary<String, String> decodeFile(String fileName)
        {
            Dictionary<String, String> result = new Dictionary<string, string>();
            StreamReader reader = null;

            try
            {
                reader = new StreamReader(fileName);

                while (!reader.EndOfStream)
                {
                    try
                    {
                        String line = reader.ReadLine();
                        // The split is made at the first "=" only, so "A=b=c" gives key "A" and
                        // value "b=c". A line with no "=", or with an empty key or value, leaves
                        // one part, so pair[1] throws and the inner catch skips that line. A
                        // repeated key keeps its last value.
                        String[] pair = line.Split(new String[] { "=" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        result[pair[0]] = pair[1];
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }
    }
}
