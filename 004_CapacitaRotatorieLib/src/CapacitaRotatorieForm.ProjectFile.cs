/*
 * Saves the form's inputs to an XML file through a DataSet and loads them back. The inputs are the
 * combo text, four numeric spinners, five grids, and the print header and footer strings. Saving
 * builds one DataTable per group of inputs, and DataSet.WriteXml writes each row as an element
 * named after its table. Loading reads the file with DataSet.ReadXml and finds tables and columns
 * by those same names. It fills both the grid cells and the float arrays of _gridUsed. Numbers are
 * written and parsed with en-US formatting, and every per-approach loop in both methods runs
 * _approachNum times.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

namespace CapacitaRotatorieLib
{
    public partial class CapacitaRotatorieForm : Form
    {
        /// <summary>
        /// Extracts the data from an XML file and puts them in the right input fields
        /// </summary>
        /// <param name="xmlName">The path to the .XML file</param>
        private void LoadDataFromXML(string xmlName)
        {
            // A fixed en-US culture makes the dot the decimal separator and the comma the
            // thousands separator, so the file reads back the same under any regional setting of
            // the machine.
            CultureInfo provider = new CultureInfo("en-US");

            // An empty path ends the load quickly; a path to a file that does not exist is also
            // ignored silently below, and the form keeps its current values.
            if (xmlName == "")
                return;

            DataSet ds = new DataSet();

            if (File.Exists(xmlName))
            {
                // ReadXml infers the tables from the XML, and every column comes back as text, so
                // each value is parsed explicitly below.
                ds.ReadXml(xmlName);

                DataTableCollection tableCollection = ds.Tables;

                // The Nome table is the only one read without a null check, so a file without it
                // cannot be loaded; every other table is optional and, if absent, leaves its
                // inputs unchanged.
                DataRow row = tableCollection["Nome"].Rows[0];

                // FindString returns -1 when no item starts with the saved name; with the combo
                // enabled the whole load is then skipped, while a disabled combo accepts any name
                // and keeps its selection.
                int ord = comboBoxRing.FindString(row["NomeRot"].ToString());
                if (ord != -1 || comboBoxRing.Enabled == false)
                {
                    if (comboBoxRing.Enabled)
                    {
                        comboBoxRing.SelectedIndex = ord;
                    }

                    DataTable tableNum = tableCollection["NumeroRami"];

                    // Only the first row is read, matching the single row that SaveDataToXML
                    // writes for each scalar value.
                    if (tableNum != null)
                    {
                        row = tableNum.Rows[0];
                        // Setting a NumericUpDown.Value outside its Minimum and Maximum throws
                        // ArgumentOutOfRangeException, so saved values must fit the control's
                        // range.
                        numericUpDownApproachNum.Value = int.Parse(row["Numero"].ToString(),
                                                                    NumberStyles.Integer,
                                                                    provider.NumberFormat);
                    }

                    DataTable tableRaggio = tableCollection["Raggio"];

                    if (tableRaggio != null)
                    {
                        row = tableRaggio.Rows[0];
                        // The text is parsed as a float and then converted to decimal for the
                        // control; with AllowThousands under en-US, "1,250.5" becomes 1250.5.
                        numericUpDownRaggio.Value = (decimal)float.Parse(row["ValoreRaggio"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                    }

                    DataTable tableLarghAnn = tableCollection["LarghezzaAnello"];

                    if (tableLarghAnn != null)
                    {
                        row = tableLarghAnn.Rows[0];
                        numericUpDownRingWidth.Value = (decimal)float.Parse(row["ANN"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                    }

                    // The angle array is reallocated at the current _approachNum even when the
                    // Rami table is missing, in which case it stays all zeros and the grid cells
                    // keep their old contents.
                    _gridUsed._angle = new float[_approachNum];
                    DataTable tableNameAngles = tableCollection["Rami"];
                    if (tableNameAngles != null)
                    {
                        // Rows are read by position from 0 to _approachNum - 1, so the table needs
                        // at least _approachNum rows or Rows[i] throws.
                        for (int i = 0; i < _approachNum; i++)
                        {
                            row = tableNameAngles.Rows[i];
                            dataGridViewGeometry["AppName", i].Value = row["NomeRami"];
                            _gridUsed._angle[i] = float.Parse(row["Angoli"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            // The parsed float goes into the array and into the grid cell, keeping
                            // the two in step.
                            dataGridViewGeometry["Angle", i].Value = _gridUsed._angle[i];
                        }
                    }

                    // Like the angles, these arrays are reset to zeros before the optional table
                    // is read.
                    _gridUsed._geomEnt = new float[_approachNum];
                    _gridUsed._geomSep = new float[_approachNum];

                    DataTable tableGeoSetra = tableCollection["GeometriaSetra"];

                    if (tableGeoSetra != null)
                    {
                        for (int i = 0; i < _approachNum; i++)
                        {
                            row = tableGeoSetra.Rows[i];
                            // ENT and SEP are looked up by column name, so it does not matter that
                            // the save side adds SEP first.
                            dataGridViewGeomSetra["ENT", i].Value = float.Parse(row["ENT"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);
                            dataGridViewGeomSetra["SEP", i].Value = float.Parse(row["SEP"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);

                            _gridUsed._geomEnt[i] = float.Parse(row["ENT"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            _gridUsed._geomSep[i] = float.Parse(row["SEP"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                        }
                    }

                    // Five parallel arrays, one element per approach, are reset together so that
                    // index i in each refers to the same approach.
                    _gridUsed._geomV = new float[_approachNum];
                    _gridUsed._geomE = new float[_approachNum];
                    _gridUsed._geomLsv = new float[_approachNum];
                    _gridUsed._geomRadIng = new float[_approachNum];
                    _gridUsed._geomAngIng = new float[_approachNum];

                    DataTable tableGeoKimber = tableCollection["GeometriaKimber"];

                    if (tableGeoKimber != null)
                    {
                        for (int i = 0; i < _approachNum; i++)
                        {
                            row = tableGeoKimber.Rows[i];
                            // Each value is parsed twice, once for the grid cell and once for the
                            // matching _gridUsed array; both parses use the same text and format,
                            // so they give the same float.
                            dataGridViewGeomKimber["V", i].Value = float.Parse(row["V"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);
                            dataGridViewGeomKimber["E", i].Value = float.Parse(row["E"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);
                            dataGridViewGeomKimber["Lsv", i].Value = float.Parse(row["Lsv"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);
                            dataGridViewGeomKimber["RadIng", i].Value = float.Parse(row["RadIng"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);
                            dataGridViewGeomKimber["AngIng", i].Value = float.Parse(row["AngIng"].ToString(),
                                                NumberStyles.Float | NumberStyles.AllowThousands,
                                                provider.NumberFormat);

                            _gridUsed._geomV[i] = float.Parse(row["V"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            _gridUsed._geomE[i] = float.Parse(row["E"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            _gridUsed._geomLsv[i] = float.Parse(row["Lsv"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            _gridUsed._geomRadIng[i] = float.Parse(row["RadIng"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            _gridUsed._geomAngIng[i] = float.Parse(row["AngIng"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                        }
                    }

                    DataTable tableFlowMatrix = tableCollection["DistribuzioneFlussi"];

                    if (tableFlowMatrix != null)
                    {
                        for (int i = 0; i < _approachNum; i++)
                        {
                            row = tableFlowMatrix.Rows[i];
                            // Grid column 0 is not part of the matrix, so matrix column j sits at
                            // grid column j and comes from table column j - 1. With 3 approaches,
                            // grid columns 1 to 3 take table columns 0 to 2.
                            for (int j = 1; j <= _approachNum; j++)
                            {
                                // Table columns are read by position, not by name, because their
                                // names are the approach names that were current when the file was
                                // saved.
                                dataGridViewFlowMatrix.Rows[i].Cells[j].Value = float.Parse(row[j - 1].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                            }
                        }
                    }

                    DataTable tableInFlow = tableCollection["FlussiEntrata"];

                    if (tableInFlow != null)
                    {
                        for (int i = 0; i < _approachNum; i++)
                        {
                            row = tableInFlow.Rows[i];
                            // Inflows use only the first grid column, one row per approach.
                            dataGridViewInFlow[0, i].Value = float.Parse(row["FlussoEntrata"].ToString(),
                                                    NumberStyles.Float | NumberStyles.AllowThousands,
                                                    provider.NumberFormat);
                        }
                    }

                    DataTable tablePeriod = tableCollection["PeriodoAnalisi"];

                    if (tablePeriod != null)
                    {
                        row = tablePeriod.Rows[0];
                        numericUpDownPeriod.Value = (decimal)float.Parse(row["Periodo"].ToString(),
                                                        NumberStyles.Float | NumberStyles.AllowThousands,
                                                        provider.NumberFormat);
                    }

                    DataTable tableHeaderFooter = tableCollection["HeaderFooter"];

                    if (tableHeaderFooter != null)
                    {
                        row = tableHeaderFooter.Rows[0];
                        // The strings are copied as stored and are not parsed.
                        _printHeader = row["Header"].ToString();
                        _printFooter = row["Footer"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the data from the input fields and writes them properly formatted in an .XML file
        /// </summary>
        /// <param name="fileName">The .XML file name</param>
        private void SaveDataToXML(string fileName)
        {
            // The same en-US culture as the load side, so numbers written here parse back there
            // without conversion.
            CultureInfo provider = new CultureInfo("en-US");

            DataSet ds = new DataSet();

            DataTable table = new DataTable("Nome");
            table.Columns.Add("NomeRot");

            DataRow row = table.NewRow();
            // A disabled combo stores a fixed name; LoadDataFromXML skips the name lookup when its
            // combo is disabled, so that name is not matched on load.
            if (comboBoxRing.Enabled)
            {
                row["NomeRot"] = comboBoxRing.Text;
            }
            else
            {
                row["NomeRot"] = "Rotatoria";
            }

            table.Rows.Add(row);

            ds.Tables.Add(table);

            DataTable tableApproachNum = new DataTable("NumeroRami");
            tableApproachNum.Columns.Add("Numero");

            DataRow rowApproachNum = tableApproachNum.NewRow();
            // Decimal values from the spinners are written with a dot separator, e.g. 12.5 is
            // stored as "12.5".
            rowApproachNum["Numero"] = numericUpDownApproachNum.Value.ToString(provider.NumberFormat);

            tableApproachNum.Rows.Add(rowApproachNum);

            ds.Tables.Add(tableApproachNum);

            DataTable tableRaggio = new DataTable("Raggio");
            tableRaggio.Columns.Add("ValoreRaggio");

            DataRow rowRaggio = tableRaggio.NewRow();
            rowRaggio["ValoreRaggio"] = numericUpDownRaggio.Value.ToString(provider.NumberFormat);

            tableRaggio.Rows.Add(rowRaggio);

            ds.Tables.Add(tableRaggio);

            DataTable tableLarghAnn = new DataTable("LarghezzaAnello");
            tableLarghAnn.Columns.Add("ANN");

            DataRow rowLarghAnn = tableLarghAnn.NewRow();
            rowLarghAnn["ANN"] = numericUpDownRingWidth.Value.ToString(provider.NumberFormat);

            tableLarghAnn.Rows.Add(rowLarghAnn);

            ds.Tables.Add(tableLarghAnn);

            DataTable tableNameAngles = new DataTable("Rami");
            tableNameAngles.Columns.Add("NomeRami");
            tableNameAngles.Columns.Add("Angoli");
            for (int a = 0; a < _approachNum; a++)
            {
                DataRow rowNameAngles = tableNameAngles.NewRow();
                rowNameAngles["NomeRami"] = dataGridViewGeometry["AppName", a].Value;
                // Grid cells are parsed with the machine's current culture and rewritten in en-US.
                // On a system that uses a comma as decimal separator, "3,5" is read as 3.5 and
                // stored as "3.5".
                Single value = Single.Parse(dataGridViewGeometry["Angle", a].Value.ToString());
                rowNameAngles["Angoli"] = value.ToString(provider.NumberFormat);
                tableNameAngles.Rows.Add(rowNameAngles);
            }

            ds.Tables.Add(tableNameAngles);

            DataTable tableGeoSetra = new DataTable("GeometriaSetra");
            // Column order has no effect on loading, since columns are read by name.
            tableGeoSetra.Columns.Add("SEP");
            tableGeoSetra.Columns.Add("ENT");
            for (int a = 0; a < _approachNum; a++)
            {
                DataRow rowGeoSetra = tableGeoSetra.NewRow();
                Single value = Single.Parse(dataGridViewGeomSetra["SEP", a].Value.ToString());
                rowGeoSetra["SEP"] = value.ToString(provider.NumberFormat);
                value = Single.Parse(dataGridViewGeomSetra["ENT", a].Value.ToString());
                rowGeoSetra["ENT"] = value.ToString(provider.NumberFormat);
                tableGeoSetra.Rows.Add(rowGeoSetra);
            }

            ds.Tables.Add(tableGeoSetra);

            DataTable tableGeoKimber = new DataTable("GeometriaKimber");

            tableGeoKimber.Columns.Add("V");
            tableGeoKimber.Columns.Add("E");
            tableGeoKimber.Columns.Add("Lsv");
            tableGeoKimber.Columns.Add("RadIng");
            tableGeoKimber.Columns.Add("AngIng");
            for (int a = 0; a < _approachNum; a++)
            {
                DataRow rowGeoKimber = tableGeoKimber.NewRow();
                // Each of the five values is parsed and reformatted in turn, reusing one variable,
                // and all of them go into the same row.
                Single value = Single.Parse(dataGridViewGeomKimber["V", a].Value.ToString());
                rowGeoKimber["V"] = value.ToString(provider.NumberFormat);
                value = Single.Parse(dataGridViewGeomKimber["E", a].Value.ToString());
                rowGeoKimber["E"] = value.ToString(provider.NumberFormat);
                value = Single.Parse(dataGridViewGeomKimber["Lsv", a].Value.ToString());
                rowGeoKimber["Lsv"] = value.ToString(provider.NumberFormat);
                value = Single.Parse(dataGridViewGeomKimber["RadIng", a].Value.ToString());
                rowGeoKimber["RadIng"] = value.ToString(provider.NumberFormat);
                value = Single.Parse(dataGridViewGeomKimber["AngIng", a].Value.ToString());
                rowGeoKimber["AngIng"] = value.ToString(provider.NumberFormat);
                tableGeoKimber.Rows.Add(rowGeoKimber);
            }

            ds.Tables.Add(tableGeoKimber);

            // DataTable column names must be unique, so this loop builds a distinct name for each
            // approach to use as a flow-matrix column.
            string[] appNames = new string[_approachNum];
            // The suffix counter is shared by all names and is not reset per name. With names A,
            // A, A the result is A, A1, A2, and a later pair B, B would give B, B3.
            int twice = 1;
            int count = 0;
            for (int i = 0; i < _approachNum; i++)
            {
                // Convert.ToString turns an empty cell into an empty string, so empty names are
                // handled like any other duplicate.
                string name = Convert.ToString(dataGridViewGeometry.Rows[i].Cells["AppName"].Value, provider);

                // Unfilled slots of appNames are null and never equal a string, so only names
                // already placed are compared; a name is compared to each earlier name in array
                // order and can be renamed more than once.
                foreach (string n in appNames)
                {
                    if (n == name)
                    {
                        name += twice.ToString(provider.NumberFormat);
                        twice++;
                    }
                }

                appNames[count++] = name;
            }

            DataTable tableFlowMatrix = new DataTable("DistribuzioneFlussi");
            for (int j = 0; j < _approachNum; j++)
            {
                // Column j carries the name of approach j, but LoadDataFromXML reads these columns
                // by position, so the names serve only as labels in the file.
                tableFlowMatrix.Columns.Add(appNames[j]);
            }

            for (int j = 0; j < _approachNum; j++)
            {
                DataRow rowFlowMatrix = tableFlowMatrix.NewRow();
                for (int k = 0; k < _approachNum; k++)
                {
                    // The offset of one skips grid column 0, mirroring the j - 1 mapping used when
                    // loading; cell (j, k + 1) goes to row j, column k.
                    string stringUsed = dataGridViewFlowMatrix.Rows[j].Cells[k + 1].Value.ToString();
                    Single value = Single.Parse(stringUsed);
                    rowFlowMatrix[k] = value.ToString(provider.NumberFormat);
                }
                tableFlowMatrix.Rows.Add(rowFlowMatrix);
            }

            ds.Tables.Add(tableFlowMatrix);

            DataTable tableInFlow = new DataTable("FlussiEntrata");
            tableInFlow.Columns.Add("FlussoEntrata");
            for (int j = 0; j < _approachNum; j++)
            {
                DataRow rowInFlow = tableInFlow.NewRow();
                // Each inflow value is read from the first grid column, parsed in the current
                // culture and stored in en-US format.
                string stringUsed = dataGridViewInFlow[0, j].Value.ToString(); ;
                Single value = Single.Parse(stringUsed);
                rowInFlow["FlussoEntrata"] = value.ToString(provider.NumberFormat);
                tableInFlow.Rows.Add(rowInFlow);
            }

            ds.Tables.Add(tableInFlow);

            DataTable tablePeriod = new DataTable("PeriodoAnalisi");
            tablePeriod.Columns.Add("Periodo");

            DataRow rowPeriod = tablePeriod.NewRow();
            // The analysis period is stored as a single row, which the load side reads from
            // Rows[0].
            rowPeriod["Periodo"] = numericUpDownPeriod.Value.ToString(provider.NumberFormat);

            tablePeriod.Rows.Add(rowPeriod);

            ds.Tables.Add(tablePeriod);

            DataTable tableHeaderFooter = new DataTable("HeaderFooter");
            tableHeaderFooter.Columns.Add("Header");
            tableHeaderFooter.Columns.Add("Footer");

            DataRow rowHeaderFooter = tableHeaderFooter.NewRow();
            // The header and footer text is stored as is, so it is restored exactly as it was
            // saved.
            rowHeaderFooter["Header"] = _printHeader;
            rowHeaderFooter["Footer"] = _printFooter;

            tableHeaderFooter.Rows.Add(rowHeaderFooter);

            ds.Tables.Add(tableHeaderFooter);

            // WriteXml writes the data without a schema and replaces any existing file at that
            // path; this is why the load side must parse every value from text.
            ds.WriteXml(fileName);
        }
    }
}
