/*
 * Reads a comma-separated calibration data file, checks its header layout by fixed token
 * positions, and unpacks each data row into parallel 1-based arrays of point number, pressure,
 * temperature and frequency readings. LoadFile must run first. It fills the public fields,
 * including a fit type taken from the header and then possibly overridden by the mean frequencies.
 * PassDataToFrm hands those same fields out through out parameters. When the header check fails,
 * LoadFile sets DatFileMsg and returns, leaving the data arrays as they were.
 */
using System;
using System.IO;

namespace QFit
{
    public class Load_File
    {
        // -------------- Load DAT file
        public string DatFileMsg = "";
        public string serNum;
        public string model;
        public string ptselim;
        public string FitType;
        /// <summary>
        /// Data arrays are filled from slot 1 to npts; slot 0 is never written and stays zero.
        /// </summary>
        public double[] pres ;
        public double[] temp ;
        public double[] fpres ,ftemp, fref, fR2 ;
        public double[] diff1, diff2, fP2 , fT2 ;
        /// <summary>
        /// Count of data rows read; also the divisor for the mean frequencies.
        /// </summary>
        public int npts;
        
        // ---------- Modified 6/27/2006
        public string[] datArray = null;
        /// <summary>
        /// datLinesRead and datLines refer to the same array of raw lines, while datArray holds
        /// every non-empty token of the whole file.
        /// </summary>
        public string[] datLinesRead =null;
        public string[] datLines = null;
        public int[] ptnum =null;
        
        //-------------- DATLINES are the original array of lines from DAT file
   
        public void LoadFile(string DatFileName)
        {
            int index = 0;
            int pndex = 0;
            int CSindex = 0;
            int x = 0;
            npts = 0;    // ' --- Number of Data Points
            FitType = null;
            DatFileMsg = "";
            StreamReader dataFile = new System.IO.StreamReader(DatFileName);
            datLinesRead = System.IO.File.ReadAllLines(DatFileName);
            datLines = datLinesRead;
            string fileText = dataFile.ReadToEnd();
            dataFile.Close();
            dataFile.Dispose();
            //---------- Splitting of the csv list into an array for easier manipulation
            datArray = fileText.Split(new char[] { ',', '\r', '\n', '"' }, StringSplitOptions.RemoveEmptyEntries);
            x = datArray.Length;
            ptselim = datArray[1];
            // Where the PT and # markers sit tells which of two header layouts is present, and
            // that choice fixes where serial, model and the first data token are.
            if (datArray[8].ToUpper() == "PT" && datArray[16] == "#")
            {
                CSindex = 8;
            }
            else if (datArray[7].ToUpper() == "PT" && datArray[14] == "#")
            {
                CSindex = 7;
            }
            else
            {
                DatFileMsg = "Header is not conventional, expecting standard Lorvarix dat file format.";
                return;
            }

            //--- Extraction of Heading Parameters ---//
            if (datArray[5].ToUpper() == "FREF")
            {
                FitType = "REF";
            }
            else if (datArray[3].ToUpper() == "XP")
            {
                FitType = "DIG";
            }

            if (CSindex == 8)
            {
                index = 24;
                serNum = datArray[20];
                model = datArray[19];
            }
            else
            {
                index = 21;
                serNum = datArray[18];
                model = datArray[17];
            }
            // Arrays are sized by the token count, which exceeds the number of rows, so every row
            // fits at its 1-based slot.
            ptnum = new int[datArray.Length ];  
            pres = new double[datArray.Length];
            temp = new double[datArray.Length];
            fpres = new double[datArray.Length] ;
            ftemp = new double[datArray.Length];
            fref = new double[datArray.Length];
            diff1 = new double[datArray.Length];
            diff2 = new double[datArray.Length] ;
            fP2 = new double[datArray.Length] ;
            fT2 = new double[datArray.Length] ;
            fR2 = new double[datArray.Length] ;

            // need to do a sum and compare.
            Double s1 = 0, s2 = 0;
            //--- Extraction of Data starts Here ---//
            while (index < x)
            {
                pndex = pndex + 1;
                ptnum[pndex] = System.Convert.ToInt32(datArray[index]);
                pres[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                temp[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                fpres[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                // The index is not advanced here, so fP2 takes the same token as fpres; fT2
                // likewise matches ftemp and fR2 matches fref.
                fP2[pndex] = System.Convert.ToDouble(datArray[index]);
                ftemp[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                fT2[pndex] = System.Convert.ToDouble(datArray[index]);
                if (FitType == "REF")
                {
                    fref[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                    fR2[pndex] = System.Convert.ToDouble(datArray[index]);
                }
                diff1[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                diff2[pndex] = System.Convert.ToDouble(datArray[index = index + 1]);
                s1 = s1 + fpres[pndex];
                s2 = s2 + ftemp[pndex];
                npts = npts + 1;
                index = index + 1;
            }
            // s1 and s2 become the mean pressure and temperature frequencies over the rows read.
            s1 = s1 / npts;
            s2 = s2 / npts;
            // 2/12/07--correct classification for automatic detection of DIG data
            // use of scaled frequency is more consistent with CalPac.
            if (s1 > 250000 & s2 > 250000)
            {
                FitType = "DIG";
            }
            else if (string.IsNullOrEmpty(FitType))
            {
                FitType = "STD";
            }
        }
        /// <summary>
        /// Arrays are reference types, so the caller receives the same arrays held here, and later
        /// changes through either side are visible to both.
        /// </summary>
        public void PassDataToFrm(out int[] Ptnum, out double[] Pres, out double[] Temp, out double[] Fpres, out double[] Ftemp,
                                out double[] Fref, out int Npts, out double[] FP2, out double[] FT2, out double[] FR2, out string Model,
                                out string Ptselim, out string[] DatLines)
        {
            Ptnum = ptnum;
            Pres = pres;
            Temp = temp;
            Fpres = fpres;
            Ftemp = ftemp;
            Fref = fref;
            Npts = npts;
            FP2 = fP2;
            FT2 = fT2;
            FR2 = fR2;
            Model = model;
            Ptselim = ptselim;
            DatLines = datLines;
        }
    }
}
