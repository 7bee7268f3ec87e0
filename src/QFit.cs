/*
 * Main window of the fitting tool: it loads a .dat file through Load_File, hands the data and the
 * chosen fit orders, fit type and temperature unit to QFit_Main, lists the resulting coefficients,
 * and writes coefficient files, a .dat2 file and, for DIG fits, an Intel HEX image. The public
 * fields are the shared state between these steps; they are filled through out parameters by
 * Load_File.PassDataToFrm and QFit_Main.PassCoeffToFrm. The steps go load, fit, then save. A
 * non-empty lblFileName.Text marks a successfully loaded file, and a non-null pc marks a finished
 * fit; SetFormDefaults resets both before each load.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace QFit
{
    public partial class QFit : Form
    {
        /// <summary>
        /// Full path of the loaded .dat file; its directory is the default folder for the save
        /// dialog.
        /// </summary>
        public string DatFileName;
        public string SaveFilePath;
        public string Dat2FileName;

        /// <summary>
        /// File's last write time, not the current date; it becomes the date line of the
        /// coefficient files and the yyyyMMdd field of the hex image.
        /// </summary>
        public DateTime calDate;

        public string FitType;
        public string TempUnit;
        public string plabel;
        public string tlabel;
        public string fplabel;
        public string ftlabel;
        public string serial;
        public string model;
        public string ptselim;

        /// <summary>
        /// Per-point arrays are read from index 1 through npts by every loop here, so index 0 is
        /// never used.
        /// </summary>
        public double[] pres;
        public double[] temp;
        public double[] fpres;
        public double[] ftemp;
        public double[] fref;
        public double[] diff1;
        public double[] diff2;

        /// <summary>
        /// Raw loaded frequencies from Load_File, kept apart from fpres, ftemp and fref so saves
        /// write the unscaled values.
        /// </summary>
        public double[] fP2;
        public double[] fT2;

        /// <summary>
        /// Lines of the loaded .dat file; the first four are copied unchanged as the header of the
        /// .dat2 file, so it needs at least four lines.
        /// </summary>
        public string[] datLines;

        /// <summary>
        /// Fit results, read from index 1 to np (pc) or nt (tc); dp and dt are read per point from
        /// 1 to npts. pc stays null until a fit runs, which Save_Dialog uses to refuse saving.
        /// </summary>
        public double[] pc = null;
        public double[] tc = null;
        public double[] dp = null;
        public double[] dt = null;
        
        public double pspan;
        public double tspan;
        public double pmin;
        public double pmax;
        public double tmin;
        public double tmax;
        public double dpmax;
        public double dtmax;
        public double fp0;
        public double ft0;
        public double scale1;

        /// <summary>
        /// Number of data points; np and nt are the coefficient counts of the pressure and
        /// temperature fits.
        /// </summary>
        public int npts;
        public int nPP;
        public int nPT;
        public int nTP;
        public int nTT;
        public int np;
        public int nt;

        /// <summary>
        /// Extensions for the pressure and temperature coefficient files, set by the fitter; "crf"
        /// and "crt" add an "R" to the serial on the file's first line.
        /// </summary>
        public string fPext;
        public string fText;

        /// <summary>
        /// Set after a DIG fit when any coefficient falls outside the Int32 range; it only drives
        /// the warning in WriteToListBox.
        /// </summary>
        public bool Err32bit;

        /// <summary>
        /// Point numbers from the .dat file, written as the first column of each .dat2 row.
        /// </summary>
        public int[] ptnum = null;
        public double[] fR2 = null;

        public QFit()
        {
            // The .dat, coefficient and .dat2 files hold numbers with a decimal point, whatever the
            // user's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            InitializeComponent();
            this.lblFileName.Text = "";
            // Clears the list, label, combos and pc so the window starts in the not-loaded state.
            SetFormDefaults();
        }

        /// <summary>
        /// Resets the form before the dialog opens, so cancelling it leaves no file marked as
        /// loaded even if one was loaded before.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            SetFormDefaults();
            HandleOpenFile();
        }

        private void mnuLoadFile_Click(object sender, EventArgs e)
        {
            SetFormDefaults();
            HandleOpenFile();
        }

        private void btnFitData_Click(object sender, EventArgs e)
        {
            // An empty label means no file was loaded, or the last load failed or was cancelled.
            if (lblFileName.Text != "")
            {
                // If no fit option is checked, as after a file with an unknown fit type, the fit
                // runs as STD.
                if (optDigFit.Checked) { FitType = "DIG"; }
                else if (optRefFit.Checked) { FitType = "REF"; }
                else { FitType = "STD"; }

                if (optTempC.Checked) { TempUnit = "C"; }
                else { TempUnit = "F"; }
                
                QFit_Main fitter = new QFit_Main();
                // The order combos must hold integers; an empty or non-numeric entry makes
                // Convert.ToInt32 throw here. SetFormOptions fills them with 3, 3, 3 and 0 after a
                // load.
                fitter.PassFormVar(Convert.ToInt32(cboPP.Text), Convert.ToInt32(cboPT.Text), Convert.ToInt32(cboTP.Text),
                    Convert.ToInt32(cboTT.Text), FitType, TempUnit, ptnum, pres, (double[])temp.Clone(),
                    (double[])fpres.Clone(), (double[])ftemp.Clone(), fref, npts);
                
                // Setup, start and the coefficient read-back must run in this order on the same
                // fitter; a new fitter is made per click.
                fitter.Fit_Setup();
                fitter.Fit_Start();
                fitter.PassCoeffToFrm(out pc, out tc, out dp, out dt, out plabel, out tlabel, out fplabel, out ftlabel,
                    out pspan, out tspan , out pmin, out pmax, out tmin, out tmax ,out dpmax, out dtmax,
                    out fp0, out ft0, out scale1, out nPP, out nPT, out nTP, out nTT,
                    out np, out nt, out fPext, out fText);
                
                // A DIG fit's coefficients go into the .hex image as Int32 values.
                Err32bit = false;
                if (FitType == "DIG")
                {
                    // Coefficients are checked from index 1, matching the 1-based layout used
                    // everywhere else.
                    for (int j = 1; j <= np; j++)
                    {
                        if (pc[j] < Int32.MinValue || pc[j] > Int32.MaxValue) { Err32bit = true; }
                    }
                    for (int j = 1; j <= nt; j++)
                    {
                        if (tc[j] < Int32.MinValue || tc[j] > Int32.MaxValue) { Err32bit = true; }
                    }
                }

                // QFit_Main rescales copies of temp, fpres and ftemp, so every fit starts from the
                // loaded data. Saves write fP2, fT2 and fR2, the raw loaded frequencies.
                WriteToListBox();

                // From here fpres and fP2 name the same array, so the Clone taken by the next fit
                // keeps the raw values intact.
                this.fpres = fP2;
                this.ftemp = fT2;
                this.fref = fR2;
            }
            else
            {
                MessageBox.Show("You must load a .dat file before curve fitting data.", "QFit Fit Data",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            
            }
        }

        private void btnSaveData_Click(object sender, EventArgs e)
        {
            // Save_Dialog leaves Dat2FileName null on any refusal or cancel, which skips all
            // writing.
            Save_Dialog();
            if (Dat2FileName != null)
            {
                Write_File();
            }
        }

        /// <summary>
        /// Loads a chosen .dat file and fills the form's data fields; callers run SetFormDefaults
        /// first so old results and option locks are cleared.
        /// </summary>
        public void HandleOpenFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Data files|*.dat|All files|*.*";
            openFileDialog.Title = "Select a data file to fit";
                        
            // On cancel nothing changes, and the label stays empty from the earlier reset.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    DatFileName = openFileDialog.FileName;
                    this.lblFileName.Text = DatFileName;
                    
                    // The file name without extension is the serial used for every output file
                    // name and inside the coefficient and hex files. For example, a file named
                    // 1234567.dat gives serial "1234567".
                    serial = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                    calDate = File.GetLastWriteTime(openFileDialog.FileName);

                    fileLoader.LoadFile(DatFileName);
                    // A non-empty message means the load failed; the label is cleared so fit and
                    // save stay blocked, and the data fields are left untouched.
                    if (fileLoader.DatFileMsg != "")
                    {
                        this.lblFileName.Text = "";
                        MessageBox.Show(fileLoader.DatFileMsg, "QFit Load File",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    fileLoader.PassDataToFrm(out ptnum, out pres, out temp, out fpres, out ftemp, out fref, out npts,
                        out fP2, out fT2, out fR2, out model, out ptselim, out datLines);
                    // Runs only after a good load, so the options reflect the fit type read from
                    // this file.
                    SetFormOptions();
                }
        }

        /// <summary>
        /// A single loader instance is reused for every load; SetFormOptions reads its FitType from
        /// the most recent load.
        /// </summary>
        public Load_File fileLoader = new Load_File();
        
        /// <summary>
        /// Appends a pressure block and a temperature block to the list without clearing it, so
        /// repeated fits stack up until Clear Display or a new load.
        /// </summary>
        private void WriteToListBox()
        {
            List1.Items.Add("number of data points: " + npts);
            List1.Items.Add("----------------------");

            List1.Items.Add(plabel + " Coefficient File: " + serial);
            List1.Items.Add("Fit Type:  " + FitType);
            List1.Items.Add("Max Error:  " + dpmax + " % Full Scale");
            List1.Items.Add("Fit Order In " + fplabel + ":  " + nPP);
            List1.Items.Add("Prescale Algorithm:  Xp = Mp * (Fp - Fp0)");
            List1.Items.Add("Fp0 = " + fp0);
            List1.Items.Add("Mp  = " + scale1);
            List1.Items.Add("Fit Order In " + ftlabel + ":  " + nPT);
            List1.Items.Add("Prescale Algorithm:  Xt = Mt * (Ft - Ft0)");
            List1.Items.Add("Ft0 = " + ft0);
            List1.Items.Add("Mt  = " + scale1);

            // Coefficients are listed from index 1 through np, the same range written to the
            // coefficient file.
            for (int j = 1; j <= np; j++)
            {
                List1.Items.Add("  C(" + j+ ") = " + pc[j]);
            }

            List1.Items.Add("----------------------");
            List1.Items.Add(tlabel + " Coefficient File: " + serial);
            List1.Items.Add("Fit Type:  " + FitType);

            // Any unit other than "C" is shown as °F, matching how btnFitData sets TempUnit.
            if(TempUnit == "C")
            {
                List1.Items.Add("Max Error:  " + dtmax + " °C");
            }
            else
            {
                List1.Items.Add("Max Error:  " + dtmax + " °F");
            }

            List1.Items.Add("Fit Order In " + ftlabel + ":  " + nTT);
            List1.Items.Add("Prescale Algorithm:  Xt = Mt * (Ft - Ft0)");
            List1.Items.Add("Ft0 = " + ft0);
            List1.Items.Add("Mt  = " + scale1);
           
            List1.Items.Add("Fit Order In " + fplabel + ":  " + nTP);
            List1.Items.Add("Prescale Algorithm:  Xp = Mp * (Fp - Fp0)");
            List1.Items.Add("Fp0 = " + fp0);
            List1.Items.Add("Mp  = " + scale1);
                               
            for (int j = 1; j <= nt; j++)
            {
                List1.Items.Add("  C(" + j + ") = " + tc[j]);
            }

            // The warning is listed after both coefficient blocks so it appears at the end of the
            // output.
            if (Err32bit == true)
            {
                List1.Items.Add("*****************");
                List1.Items.Add("*** coefficients exceed 32bit limit ***");
                List1.Items.Add("*** you cannot save coefficients ***");
                List1.Items.Add("*** change fit order and/or eliminate some data points ***");
            }
        }

        /// <summary>
        /// Asks for the .dat2 path only when a file is loaded and fitted; otherwise it shows the
        /// matching error. Dat2FileName is set only on OK.
        /// </summary>
        private void Save_Dialog()
        {
            // Cleared first so an earlier save's path is never reused after a refusal or cancel.
            Dat2FileName = null;
            if (lblFileName.Text != "")
            {
                if (pc != null)
                {
                    // SaveFilePath briefly holds the .dat path so the dialog can open in its
                    // folder; after OK it becomes the folder of the chosen .dat2 file.
                    SaveFilePath = lblFileName.Text;
                   
                    SaveFileDialog savedialog = new SaveFileDialog();
                    savedialog.InitialDirectory = Path.GetDirectoryName(SaveFilePath);
                    savedialog.Filter = "QFit Save files|*.dat2|All files|*.*";
                    savedialog.Title = "Save QFit Save Data File";
                    savedialog.FileName = serial + ".dat2";
                    if (savedialog.ShowDialog() == DialogResult.OK)
                    {
                        Dat2FileName = savedialog.FileName;
                        // All coefficient and hex files go into this folder, even though the .dat2
                        // name itself comes from the dialog.
                        SaveFilePath = Path.GetDirectoryName(Dat2FileName);
                    }
                            
                }
                else
                {
                    MessageBox.Show("You must fit the file before saving.", "QFit Save",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
            else
            {
                MessageBox.Show("You must load and fit a file before saving.", "QFit Save",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the pressure and temperature coefficient files, then the .dat2 data file, then
        /// the hex image for digital fits. Any exception stops the remaining steps, is written to
        /// the console, and is shown to the user.
        /// </summary>
        private void Write_File()
        {
            try
            {
                // A coefficient file is written only for a fit with more than one coefficient;
                // otherwise that file is skipped but the .dat2 file is still written.
                if (np > 1)
                {

                    // Path is folder + "\\" + serial + "." + extension, for example
                    // C:\cal\1234567.crf for serial 1234567 and extension crf.
                    if (File.Exists(SaveFilePath + "\\" + serial + "." + fPext))
                    {
                        File.Delete(SaveFilePath + "\\" + serial + "." + fPext);
                    }

                    using (StreamWriter sw = File.CreateText(SaveFilePath + "\\" + serial + "." + fPext))
                    {
                        // The "R" suffix on the serial line applies only to the crf extension.
                        if (fPext == "crf") { sw.WriteLine(serial + "R"); }
                        else { sw.WriteLine(serial); }
                        sw.WriteLine(plabel);
                        sw.WriteLine("psia");
                        // Each prescale block is order, 1, scale, offset; the temperature-order
                        // block comes before the pressure-order block.
                        sw.WriteLine(nPT);
                        sw.WriteLine(1);
                        sw.WriteLine(scale1);
                        sw.WriteLine(ft0);
                        sw.WriteLine(nPP);
                        sw.WriteLine(1);
                        sw.WriteLine(scale1);
                        sw.WriteLine(fp0);
                        // One coefficient per line from index 1 to np, followed by span, 0, the
                        // rounded limits and the date and model lines.
                        for (int j = 1; j <= np; j++)
                        {
                            sw.WriteLine(pc[j]);
                        }
                        sw.WriteLine(pspan);
                        sw.WriteLine(0);
                        // Math.Round uses round-half-to-even, so 12.5 becomes 12 and 13.5 becomes
                        // 14.
                        sw.WriteLine(Math.Round(tmin));
                        sw.WriteLine(Math.Round(tmax));
                        sw.WriteLine(Math.Round(pmin));
                        sw.WriteLine(Math.Round(pmax));
                        // Date format is two-digit day, abbreviated month and four-digit year
                        // under the invariant culture set in the constructor, for example 05 Mar
                        // 2021.
                        sw.WriteLine(string.Format("{0:dd MMM yyyy}", calDate));
                        sw.WriteLine(model);
                    }

                }
                // Same layout as the pressure file, with the temperature order first and the unit
                // line built from TempUnit.
                if (nt > 1)
                {
                    if (File.Exists(SaveFilePath + "\\" + serial + "." + fText))
                    {
                        File.Delete(SaveFilePath + "\\" + serial + "." + fText);
                    }

                    using (StreamWriter sw = File.CreateText(SaveFilePath + "\\" + serial + "." + fText))
                    {
                        if (fText == "crt") { sw.WriteLine(serial + "R"); }
                        else { sw.WriteLine(serial); }
                        sw.WriteLine(tlabel);
                        sw.WriteLine("°" + TempUnit);
                        sw.WriteLine(nTT);
                        sw.WriteLine(1);
                        sw.WriteLine(scale1);
                        sw.WriteLine(ft0);
                        sw.WriteLine(nTP);
                        sw.WriteLine(1);
                        sw.WriteLine(scale1);
                        sw.WriteLine(fp0);
                        for (int j = 1; j <= nt; j++)
                        {
                            sw.WriteLine(tc[j]);
                        }
                        sw.WriteLine(tspan);
                        sw.WriteLine(0);
                        sw.WriteLine(Math.Round(tmin));
                        sw.WriteLine(Math.Round(tmax));
                        sw.WriteLine(Math.Round(pmin));
                        sw.WriteLine(Math.Round(pmax));
                        sw.WriteLine(string.Format("{0:dd MMM yyyy}", calDate));
                        sw.WriteLine(model);
                    }

                }

                // The .dat2 path comes from the dialog, so this file is written even when both
                // coefficient files were skipped.
                using (StreamWriter sw = File.CreateText(Dat2FileName))
                {
                    sw.WriteLine(datLines[0]);
                    sw.WriteLine(datLines[1]);
                    sw.WriteLine(datLines[2]);
                    sw.WriteLine(datLines[3]);
                    // REF rows carry an extra reference-frequency column between ftemp and dp;
                    // other fit types have seven columns.
                    if (FitType == "REF")
                        {
                            for (int j = 1; j <= npts; j++)
                            {
                                sw.WriteLine(ptnum[j] + "," + pres[j] + "," + temp[j] + "," + fpres[j] + "," + ftemp[j] + ","
                                    + fref[j] + "," + dp[j] + "," + dt[j]);
                            }
                        }
                        else
                        {
                            for (int j = 1; j <= npts; j++)
                            {
                                sw.WriteLine(ptnum[j] + "," + pres[j] + "," + temp[j] + "," + fpres[j] + "," + ftemp[j] + ","
                                    + dp[j] + "," + dt[j]);
                            }
                        }

                }

                // The hex image is built only for DIG fits with more than one pressure
                // coefficient; an exception at any step leaves it unwritten.
                if (FitType == "DIG" & np > 1)
                {
                    if (File.Exists(SaveFilePath + "\\" + serial + ".hex"))
                    {
                        File.Delete(SaveFilePath + "\\" + serial + ".hex");
                    }

                    string str1 = "0D01";
                    string str2 = "0123";
                    string str3 = serial;
                    string str4;
                    string str5;
                    string str6;
                    string str7;
                    string str8;
                    string str9;
                    string str10;
                    string str11;
                    string str12;
                    string str13;
                    string str14;
                    string str15;
                    string str16;
                    string str17;
                    string str18;
                    string str19;
                    string str20;
                    string str21;
                    string str22;
                    string str23;
                    string str24;
                    string str25;
                    string[] strP = new string[26];

                    // A seven-character serial is padded to eight with a leading zero before the
                    // "0D" prefix.
                    if (str3.Length == 7)
                        { str3 = "0" + str3; }
                    str3 = "0D" + str3;

                    // Takes the first six characters of model, each written as its character code
                    // in hex, for example 'A' becomes "41". A model shorter than six characters
                    // throws, and the catch reports it.
                    char[] charValues = model.Substring(0, 6).ToCharArray();
                    str4 = "";
                    foreach (char c in charValues)
                    {
                        str4 += string.Format("{0:X}", Convert.ToInt32(c));
                    }
                    
                    // Eight digits, year then month then day, from the file's last write time.
                    str5 = string.Format("{0:yyyyMMdd}", calDate);
                    // pmin is rounded to the nearest hundred and written in hex: 1450 gives 14.5,
                    // which rounds to 14, so 1400 and "578". X2 sets a minimum of two digits, not
                    // a maximum.
                    double d1 = Math.Round(pmin / 100, 0) * 100;
                    int i1 = Convert.ToInt32(d1);
                    str6 = i1.ToString("X2");

                    // pmax is written in thousands: 15000 gives 15, "0F".
                    d1 = Math.Round((pmax / 1000), 0);
                    i1 = Convert.ToInt32(d1);
                    str7 = i1.ToString("X2");

                    // Temperatures are written in steps of five: tmin 100 gives 20, "14".
                    d1 = Math.Round(tmin / 5, 0);
                    i1 = Convert.ToInt32(d1);
                    str8 = i1.ToString("X2");
                    
                    d1 = Math.Round(tmax / 5, 0);
                    i1 = Convert.ToInt32(d1);
                    str9 = i1.ToString("X2");
                    
                    str10 = "01";
                    str11 = "03";
                    str12 = nPP.ToString("X2");
                    str13 = nPT.ToString("X2");
                    str14 = "39800000";
                    str15 = "378D3466";
                    str16 = "00000000";


                    // Slots 1 to 25 are filled; slots past np become "00000000", so the image
                    // always holds 25 eight-digit pressure fields.
                    for (int i = 1; i < 26; i++)
                    {
                        if (i > np)
                        {
                            strP[i] = "00000000";
                        }
                        else
                        {
                            // Convert.ToInt32 rounds to the nearest integer, with ties going to
                            // the even value. It throws OverflowException for values outside the
                            // Int32 range. The catch below reports that, and the hex file is then
                            // not written.
                            int ipc = Convert.ToInt32(pc[i]);
                            strP[i] = ipc.ToString("X8");
                        }
                    }
                    
                    str17 = "02";
                    str18 = "03";
                    str19 = nTP.ToString("X2");
                    str20 = nTT.ToString("X2");
                    str21 = "39800000";
                    str22 = "39E66666";
                    str23 = "00011C71";
                    string[] strT = new string[25];

                    // Same scheme for 24 temperature slots, converted with the same Int32 rounding
                    // as the pressure ones.
                    for (int i = 1; i < 25; i++)
                    {
                        if (i > nt)
                        {
                            strT[i] = "00000000";
                        }
                        else
                        {
                            int itc = Convert.ToInt32(tc[i]);
                            strT[i] = itc.ToString("X8");
                        }
                    }

                    // Index 0 is unused; entries 1 to 16 are data lines and 17 is the Intel HEX
                    // end-of-file record.
                    string[] strLine = new string[18];
                    
                    // First data line: the two fixed fields, the prefixed serial, the model
                    // character codes and a "0000" tail.
                    strLine[1] = str1 + str2 + str3 + str4 + "0000";
                    strLine[2] = str5 + str6 + str7 + str8 + str9 + str10 + str11 + str12 + str13 + str14;
                    strLine[3] = str15 + str16 + strP[1] + strP[2];
                    strLine[4] = strP[3] + strP[4] + strP[5] + strP[6];
                    strLine[5] = strP[7] + strP[8] + strP[9] + strP[10];
                    strLine[6] = strP[11] + strP[12] + strP[13] + strP[14];
                    strLine[7] = strP[15] + strP[16] + strP[17] + strP[18];
                    strLine[8] = strP[19] + strP[20] + strP[21] + strP[22];
                    strLine[9] = strP[23] + strP[24] + strP[25] + str17 + str18 + str19 + str20;
                    strLine[10] = str21 + str22 + str23 + strT[1];
                    strLine[11] = strT[2] + strT[3] + strT[4] + strT[5];
                    strLine[12] = strT[6] + strT[7] + strT[8] + strT[9];
                    strLine[13] = strT[10] + strT[11] + strT[12] + strT[13];
                    strLine[14] = strT[14] + strT[15] + strT[16] + strT[17];
                    strLine[15] = strT[18] + strT[19] + strT[20] + strT[21];
                    // The last data line ends with "FF0000"; one more byte, an overall checksum,
                    // is appended below.
                    strLine[16] = strT[22] + strT[23] + strT[24] + "FF0000";
                    strLine[17] = ":00000001FF";

                    str25 = "";
                    for (int i = 1; i < 17; i++)
                    {
                        str25 += strLine[i];
                    }
                    // Checksum over all sixteen data lines joined together, taken before any
                    // record framing is added.
                    str24 = CalcChecksum(str25);

                    // Characters 6 and 7 of the eight-digit result are its low byte, which becomes
                    // the last byte of the data.
                    strLine[16] = strLine[16] + str24.Substring(6, 2);
                    
                    str25 = "";
                    for (int i = 1; i < 17; i++)
                    {
                        // Builds the record as byte count 10 (hex), address (i - 1) * 16 and type
                        // 00. For example, i = 3 gives "10002000" followed by the data, and its
                        // own checksum byte then closes the record.
                        str25 = "100" + (i - 1).ToString("X2") + "000" + strLine[i];
                        str24 = CalcChecksum(str25);
                        strLine[i] = ":" + str25 + str24.Substring(6, 2);
                    }

                    // Seventeen lines are written: sixteen data records and the end-of-file
                    // record.
                    using (StreamWriter sw = File.CreateText(SaveFilePath + "\\" + serial + ".hex"))
                    {
                        for (int i = 1; i < 18; i++)
                        {
                            sw.WriteLine(strLine[i]);
                        }
                    }

                }

            }
            catch (Exception e)
            {
                // Exceptions go to the console with their stack trace; the user sees only the
                // message.
                Console.WriteLine(e.ToString());
                MessageBox.Show(e.Message, "QFit Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
       }

        /// <summary>
        /// Adds the string as hex byte pairs and returns the negated sum as hex. For example,
        /// "0102" sums to 3, and 0 - 3 wraps to FFFFFFFD, whose last two characters "FD" are the
        /// checksum the callers take.
        /// </summary>
        private String CalcChecksum(string stg)
        {
            uint sum = 0;
            
            // Reads two characters at a time, so the input must be of even length and hold only
            // hex digits, or Substring or Convert throws.
            for (int i = 0; i < stg.Length; i=i+2)
            {
                sum = sum + Convert.ToUInt32(stg.Substring(i, 2), 16);
            }
            // Unsigned subtraction wraps, giving the two's complement of the sum; its low byte is
            // what callers keep.
            sum = 0 - sum;
            return sum.ToString("X2");
         }

        public void SetFormOptions()
        {
            // Picks the fit option from the type read from the file; an unknown type checks
            // nothing, and the fit then runs as STD.
            switch (fileLoader.FitType)
            {
                case "REF":
                    optRefFit.Checked = true;
                    break;
                case "DIG":
                    optDigFit.Checked = true;
                    break;
                case "STD":
                    optStdFit.Checked = true;
                    break;
            }

            // DIG files allow only DIG fits, and REF files allow anything but DIG; STD files keep
            // all three options enabled.
            if (fileLoader.FitType == "DIG")
            {
                optRefFit.Enabled = false;
                optStdFit.Enabled = false;
            }
            else if (fileLoader.FitType == "REF")
            {
                optDigFit.Enabled = false;
            }

            // Default orders after each load: pressure fit 3 and 3, temperature fit 3 in
            // temperature and 0 in pressure.
            cboPP.Text = "3";
            cboPT.Text = "3";
            cboTT.Text = "3";
            cboTP.Text = "0";

            optTempC.Checked = true;
        }
        /// <summary>
        /// Returns the window to the not-loaded state: with an empty label and a null pc,
        /// btnFitData and Save_Dialog both refuse to run.
        /// </summary>
        public void SetFormDefaults()
        {
            List1.Items.Clear();
            lblFileName.Text = "";
            pc = null;
            // Re-enables options that SetFormOptions may have disabled for the previous file.
            optDigFit.Enabled = true;
            optRefFit.Enabled = true;
            optStdFit.Enabled = true;
            cboPP.Text = "";
            cboPT.Text = "";
            cboTP.Text = "";
            cboTT.Text = "";
        }

        /// <summary>
        /// Clears only the displayed text; fit results stay, so Save Data still works.
        /// </summary>
        private void mnuClear_Click(object sender, EventArgs e)
        {
            List1.Items.Clear();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
