/*
 * Fits two-dimensional least-squares polynomials that map a pressure-frequency and
 * temperature-frequency pair to pressure and to temperature, then reports coefficients, residuals
 * and ranges. The caller runs PassFormVar, then Fit_Setup, then Fit_Start, and reads results with
 * PassCoeffToFrm. PassFormVar keeps references to the caller's arrays, so the Fahrenheit
 * conversion in Fit_Setup and the rescaling in Fit_Start change those arrays in place. Fit_Start
 * rescales the frequencies, fits with Polyfit, which builds normal equations and solves them with
 * Solve, and records the largest residuals. Every data array uses slots 1 to npts.
 */
using System;

namespace QFit
{
        public class QFit_Main
        {
            public string fileName2;
            public string calDate;
            public string fitType;
            public string serial;

            public string fPext;
            public string fText;
            public int npts;

            /// <summary>
            /// nPP and nPT are the powers of pressure frequency and temperature frequency for the
            /// pressure fit; nTP and nTT play the same roles for the temperature fit.
            /// </summary>
            public int nPP;
            public int nPT;
            public int numP;
            public int nTP;
            public int nTT;
            public int numT;
            /// <summary>
            /// np and nt are the coefficient counts, set in Fit_Setup.
            /// </summary>
            public int np;
            public int nt;
            public int[] ptnum=null;
            public double[] pres;
            public double[] temp;
            public double[] dt;
            public double[] dp;
            public double[] fpres, ftemp, fref, fP2, fT2, fR2, diff1;
            public double[] freqP, freqT, freqR, diff2 = null;
            public double[] hpres, htemp = null;
            public string ptselim, pt, plabel, tlabel, fplabel, ftlabel, frlabel;
            public string diff1label, diff2label, num, punit, tunit, fpunit;
            public string ftunit, frunit, diff1unit, diff2unit;
            public string blank1, ptrue, ttrue, model, blank2;
            public string diff1name, diff2name;
            public double[] pc, tc;
            public double[] fpres2, ftemp2;
            public double[] fref2 = null;
            public double pspan, tspan;
            public double tmin, tmax, pmin, pmax, dpmin, dpmax;
            public double dtmin, dtmax, pcmin, pcmax;
            /// <summary>
            /// fp0 and ft0 are offsets subtracted from the frequencies before multiplying by
            /// scale1.
            /// </summary>
            public double fp0, ft0, scale1, scale2;
            public string[] dat;
            public string[] hpc, htc, PN;
            public string htype, hver, hserial, hmodel, hday, hmonth, hdate;
            public string hyear, hpmin, hpmax, htmin, htmax;
            public string hcal1, hpre1, hpfit1, htfit1, hsfactstd1, hsfactalt1, hoffst1;
            public string hcal2, hpre2, hpfit2, htfit2, hsfactstd2, hsfactalt2, hoffset2;

            public bool fitAlready;

            /// <summary>
            /// Stores references, not copies, of the caller's arrays and must run before Fit_Setup;
            /// npts must stay below each array length, since later loops index 1 to npts.
            /// </summary>
            public void PassFormVar(int frmPP,  int frmPT, int frmTP, int frmTT,
                                    string frmFitType, string frmTempUnit, int[] Ptnum,
                                    double[] Pres, double[] Temp, double[] Fpres, double[] Ftemp,
                                    double[] Fref, int Npts)
            {
                nPP = frmPP;
                nPT = frmPT;
                nTP = frmTP;
                nTT = frmTT;

                fitType = frmFitType;
                tunit = frmTempUnit;
                ptnum = Ptnum;

                pres = Pres;
                temp = Temp;
                fpres = Fpres;
                ftemp = Ftemp;
                fref = Fref;
                npts = Npts;
            }

            public void Fit_Setup()
            {
                // freqP, freqT and freqR capture the frequencies before Fit_Start rescales fpres
                // and ftemp in place.
                freqP = new double[fpres.Length];
                freqT = new double[ftemp.Length];
                freqR = new double[fref.Length];
                hpres = new double[pres.Length];
                htemp = new double[temp.Length];



                // For REF the reference frequencies are copied and hpres and htemp stay zero
                // unless the Fahrenheit step fills htemp; otherwise hpres and htemp copy the
                // readings the DIG fit targets.
                if (fitType == "REF")
                {
                    for (int ndex = 1; ndex <= npts; ndex++)
                    {
                        freqP[ndex] = fpres[ndex];
                        freqT[ndex] = ftemp[ndex];
                        freqR[ndex] = fref[ndex];
                    }
                }
                else
                {
                    for (int ndex = 1; ndex <= npts; ndex++)
                    {
                        hpres[ndex] = pres[ndex];
                        htemp[ndex] = temp[ndex];
                        freqP[ndex] = fpres[ndex];
                        freqT[ndex] = ftemp[ndex];
                    }
                }
                // convert temp scale only if no fit file
                if (tunit == "F")
                {
                    diff2unit = "F";
                    // fitAlready is set at the end of Fit_Start, so the Fahrenheit conversion is
                    // applied only once to temp. Repeating it would convert values that are
                    // already in Fahrenheit a second time. htemp, which a DIG fit fits, takes the
                    // converted values.
                    if (fitAlready == false)
                    {
                        for (int ndex = 1; ndex <= npts; ndex++)
                        {
                            temp[ndex] = temp[ndex] * 9.0 / 5.0 + 32.0;
                            htemp[ndex] = temp[ndex];
                        }
                    }
                }

                // DIG applies no offset and only multiplies by scale1; the other types subtract
                // the rounded first-point frequency and scale by 0.01.
                if (fitType == "DIG")
                {
                    pspan = 244140625E-12;
                    tspan = 244140625E-12;
                    scale1 = 5.960464477539063E-08;
                    fp0 = 0;
                    ft0 = 0;
                    fplabel = "Xp";
                    ftlabel = "Xt";
                    fPext = "cff";
                    fText = "cft";
                    diff1name = "Standard";
                    diff2name = "Standard";
                }
                else
                {
                    pspan = 1;
                    tspan = 1;
                    scale1 = 0.01;
                    // Example: fpres[1] of 31234.6 gives fp0 31235, so Prescale turns the first
                    // point into 0.01 × (31234.6 − 31235) = −0.004.
                    fp0 = System.Math.Round(fpres[1]);
                    ft0 = System.Math.Round(ftemp[1]);
                    fplabel = "FPRES";
                    ftlabel = "FTEMP";
                    frlabel = "FREF";
                    if (fitType == "REF")
                    {
                        fPext = "crf";
                        fText = "crt";
                        diff1name = "Reference-Based";
                        diff2name = "Reference-Based";
                    }
                    else
                    {
                        fPext = "cff";
                        fText = "cft";
                        diff1name = "Standard";
                        diff2name = "Standard";
                    }
                }
                // Coefficient counts for a grid of powers: nPP 2 and nPT 3 give np = 3 × 4 = 12.
                np = (nPP + 1) * (nPT + 1);
                nt = (nTP + 1) * (nTT + 1);
                plabel = "Pressure";
                tlabel = "Temperature";
                // These assignments come last, so PassCoeffToFrm hands out fPres and fTemp
                // whatever the branches above set.
                fplabel = "fPres";
                ftlabel = "fTemp";
            }

            /// <summary>
            /// Needs Fit_Setup first for scale1, fp0, ft0, np, nt, hpres and htemp; a second call
            /// rescales the already rescaled frequencies again.
            /// </summary>
            public void Fit_Start()
            {
                // --- Rescale Frequency --- //
                Prescale(fpres, scale1, fp0, npts, fref, fitType);
                Prescale(ftemp, scale1, ft0, npts, fref, fitType);
                //--- Conversion from Percent FS to Full Scale ---//
                MinMax(out pmin, out pmax, pres, npts);
                MinMax(out tmin, out tmax, temp, npts);
                //--- hres Output, fPragma, fPresIn with spanning ---//
                if (fitType == "DIG")
                {
                    // Only DIG scales its fit targets, multiplying by the reciprocal spans.
                    Outscale(hpres, npts, 1.0 / pspan);
                    Outscale(htemp, npts, 1 / tspan);
                }
                //--- Polynomical Fit ---//
                if (np > 1)
                {
                    if (fitType == "DIG")
                    {
                        Polyfit(fpres, ftemp, hpres, out pc, out dp, npts, nPP, nPT);
                    }
                    else
                    {
                        Polyfit(fpres, ftemp, pres, out pc, out dp, npts, nPP, nPT);
                    }
                    MinMax(out dpmin, out dpmax, dp, npts);
                    // Largest absolute pressure residual as a percent of the pressure range,
                    // rounded to 4 decimals; a residual of 0.05 over a range of 0 to 100 gives
                    // 0.05.
                    dpmax = System.Math.Round(System.Math.Abs(dpmax / (pmax - pmin) * 100), 4);
                    MinMax(out pcmin, out pcmax, pc, np);
                }
                //--- Poly Function ---//
                if (nt > 1)
                {
                    if (fitType == "DIG")
                    {
                        Polyfit(fpres, ftemp, htemp, out tc, out dt, npts, nTP, nTT);
                    }
                    else
                    {
                        Polyfit(fpres, ftemp, temp, out tc, out dt, npts, nTP, nTT);
                    }
                    MinMax(out dtmin, out dtmax, dt, npts);
                    // The temperature residual stays in temperature units rather than percent.
                    dtmax = System.Math.Round(System.Math.Abs(dtmax), 4);
                }
                fitAlready = true;
            }

            public void PassCoeffToFrm(out double[] PC, out double[] TC, out double[] DP, out double[] DT,
                                        out string Plabel, out string Tlabel, out string FPlabel, out string FTlabel,
                                        out double Pspan, out double Tspan, out double Pmin, out double Pmax,
                                        out double Tmin, out double Tmax, out double DPmax, out double DTmax,
                                        out double Fp0, out double Ft0, out double Scale1,
                                        out int NPP, out int NPT, out int NTP, out int NTT, out int Np, out int Nt,
                                        out string FPext, out string FText)
            {

                PC = pc;
                TC = tc;
                DP = dp;
                DT = dt;
                Plabel = plabel;
                Tlabel = tlabel;
                FPlabel = fplabel;
                FTlabel = ftlabel;
                Pspan = pspan;
                Tspan = tspan;
                Pmin = pmin;
                Pmax = pmax;
                Tmin = tmin;
                Tmax = tmax;
                DPmax = dpmax;
                DTmax = dtmax;
                Fp0 = fp0;
                Ft0 = ft0;
                Scale1 = scale1;
                NPP = nPP;
                NPT = nPT;
                NTP = nTP;
                NTT = nTT;
                Np = np;
                Nt = nt;
                FPext = fPext;
                FText = fText;
            }
            /// <summary>
            /// Rescales x in place over slots 1..Npts. REF first multiplies each reading by 7200000
            /// over the field fref at that point, then applies m × (x − X0); DIG applies m × x; any
            /// other type applies m × (x − X0). REF example: x 7,300,000 with fref 7,200,000
            /// becomes about 7,200,000, then m 0.01 and X0 7,200,000 give 0.
            /// </summary>
            public void Prescale(double[] x, double m, double X0, int Npts, double[] Fref, string FitType)
            {
                //--- Pre-Scaling of counts ---//
                int fIndex;
                if (FitType == "REF")
                {
                    for (fIndex = 1; fIndex <= Npts; fIndex++)
                    {
                        x[fIndex] = x[fIndex] * (7200000 / fref[fIndex]);
                        x[fIndex] = m * (x[fIndex] - X0);
                    }
                }

                else if (FitType == "DIG")
                {
                    for (fIndex = 1; fIndex <= Npts; fIndex++)
                    {
                        x[fIndex] = m * x[fIndex];
                    }
                }
                else
                {
                    for (fIndex = 1; fIndex <= Npts; fIndex++)
                    {
                        x[fIndex] = m * (x[fIndex] - X0);
                    }
                }
            }
            /// <summary>
            /// Multiplies slots 1..Npts of x by S in place.
            /// </summary>
            public void Outscale(double[] x, int Npts, double S)
            {
                //--- Pre-Scaling of counts ---//
                for (int fIndex = 1; fIndex <= Npts; fIndex++)
                {
                    x[fIndex] = x[fIndex] * S;
                }
            }
            /// <summary>
            /// Returns the smallest and largest absolute values over slots 1..Npts, seeded from
            /// slot 1; values −3, 1, 2 yield 1 and 3. Npts must be at least 1.
            /// </summary>
            public void MinMax(out double xmin, out double xmax, double[] x, int Npts)
            {
                xmin = System.Math.Abs(x[1]);
                xmax = System.Math.Abs(x[1]);
                for (int fIndex = 1; fIndex <= Npts; fIndex++)
                {
                    if (System.Math.Abs(x[fIndex]) < xmin)
                    {
                        xmin = System.Math.Abs(x[fIndex]);
                    }
                    if (System.Math.Abs(x[fIndex]) > xmax)
                    {
                        xmax = System.Math.Abs(x[fIndex]);
                    }
                }
            }
            /// <summary>
            /// Least-squares fit of z against the products x^i·y^j for i from 0 to n1 and j from 0
            /// to n2. Gives c with coefficients in slots 1..np and residuals r in slots 1..Npts; on
            /// any SystemException the message goes to the console and r stays null.
            /// </summary>
            public void Polyfit(double[] x, double[] y, double[] z, out double[] c, out double[] r, int Npts, int n1, int n2)
            {
                //--- Computes least squares polynomial coefficients ---//
                int errflag = 0;
                int polyfitIndex;
                int np = (n1 + 1) * (n2 + 1);
                double[,] P = new double[Npts + 1, np + 1];
                double[] Pz = new double[np + 1];
                double[,] PPT = new double[np + 1, np + 1];
                c = null;
                r = null;
                double[] Q = new double[Npts + 1];
                try
                {
                    for (polyfitIndex = 1; polyfitIndex <= Npts; polyfitIndex++)
                    {
                        // Columns form blocks of n2+1: the first block holds 1, y, …, y^n2, and
                        // each later column multiplies the column n2+1 places back by x. With n1 =
                        // 1 and n2 = 2 the six columns are 1, y, y², x, xy, xy².
                        P[polyfitIndex, 1] = 1;
                        for (int n = 1; n <= n2; n++)
                        {
                            P[polyfitIndex, n + 1] = P[polyfitIndex, n] * y[polyfitIndex];
                        }
                        for (int nbar = n2 + 1; nbar < np; nbar++)
                        {
                            P[polyfitIndex, nbar + 1] = P[polyfitIndex, nbar - n2] * x[polyfitIndex];
                        }
                    }
                    // Pz = Pᵀz, the right-hand side of the normal equations.
                    for (int lindex = 1; lindex <= np; lindex++)
                    {
                        Pz[lindex] = 0;
                        for (int k = 1; k <= Npts; k++)
                        {
                            Pz[lindex] = Pz[lindex] + z[k] * P[k, lindex];
                        }
                    }
                    // PPT = PᵀP; only the lower triangle is summed and then mirrored into the
                    // upper one, since the matrix is symmetric.
                    for (int mIndex = 1; mIndex <= np; mIndex++)
                    {
                        for (polyfitIndex = 1; polyfitIndex <= mIndex; polyfitIndex++)
                        {
                            PPT[mIndex, polyfitIndex] = 0;
                            for (int k = 1; k <= Npts; k++)
                            {
                                PPT[mIndex, polyfitIndex] = PPT[mIndex, polyfitIndex] + P[k, mIndex] * P[k, polyfitIndex];
                            }
                            PPT[polyfitIndex, mIndex] = PPT[mIndex, polyfitIndex];
                        }
                    }
                    // Solve overwrites Pz and the lower triangle of PPT while it works.
                    Solve(Pz, PPT, out c, np, errflag);
                    for (int i = 1; i <= Npts; i++)
                    {
                        Q[i] = 0;
                        for (int j = 1; j <= np; j++)
                        {
                            Q[i] = Q[i] + P[i, j] * c[j];
                        }
                        // Each residual is fitted value minus target, so a positive value means
                        // the fit reads high; for DIG it is divided by 4096, a test that reads the
                        // field fitType.
                        Q[i] = Q[i] - z[i];
                        if (fitType == "DIG") Q[i] = Q[i] / 4096;
                    }
                    r = Q;
                }
                catch (SystemException exc)
                {
                    System.Console.WriteLine("An error ocurred: '{0}'", exc);
                }
            }
            /// <summary>
            /// Solves b·c = a for symmetric b by factoring b = L·D·Lᵀ in place without square
            /// roots: the diagonal of b becomes D, the entries below it become L, and d holds the
            /// reciprocals of D. Works on slots 1..n and overwrites a and the lower triangle of b.
            /// </summary>
            public void Solve(double[] a, double[,] b, out double[] c, int n, int errflag)
            {
                errflag = 0;
                double[] d = new double[n + 1];
                double[] e = new double[n + 1];
                c = null;
                try
                {
                    // A zero pivot raises no exception: the double division yields infinity, which
                    // spreads into c.
                    if (b[1, 1] == 0.0)
                    {
                        errflag = 1;
                    }
                    d[1] = 1.0 / b[1, 1];
                    for (int i = 2; i <= n; i++)
                    {
                        b[i, 1] = b[i, 1] * d[1];
                    }
                    for (int j = 2; j <= n; j++)
                    {
                        for (int k = 1; k <= j - 1; k++)
                        {
                            // D_j = b_jj − Σ D_k·L_jk² over the earlier columns k.
                            b[j, j] = b[j, j] - b[k, k] * (b[j, k]) * (b[j, k]);
                        }
                        if (b[j, j] == 0.0)
                        {
                            errflag = 1;
                        }
                        d[j] = 1.0 / b[j, j];
                        for (int m = j + 1; m <= n; m++)
                        {
                            for (int k = 1; k <= j - 1; k++)
                            {
                                // L_mj = (b_mj − Σ D_k·L_jk·L_mk) / D_j.
                                b[m, j] = b[m, j] - b[k, k] * (b[j, k]) * (b[m, k]);
                            }
                            b[m, j] = b[m, j] * d[j];
                        }
                    }
                    // Forward substitution with the unit lower factor L, done in place on a.
                    for (int i = 2; i <= n; i++)
                    {
                        for (int j = 1; j <= i - 1; j++)
                        {
                            a[i] = a[i] - b[i, j] * a[j];
                        }
                    }
                    // Divides each entry by its pivot D_i.
                    for (int i = 1; i <= n; i++)
                    {
                        e[i] = a[i] * d[i];
                    }
                    // Back substitution with Lᵀ from the last unknown upward; e[n] needs no
                    // correction.
                    for (int i = n - 1; i >= 1; i--)
                    {
                        for (int k = i + 1; k <= n; k++)
                        {
                            e[i] = e[i] - e[k] * b[k, i];
                        }
                    }
                    c = e;
                }
                catch (SystemException exc)
                {
                    // When an exception is caught, c stays null.
                    errflag = 1;
                    System.Console.WriteLine("An error ocurred: '{0}'", exc);
                }
            }
        }
}
