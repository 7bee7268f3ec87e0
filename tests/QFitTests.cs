/*
 * xUnit tests that check loading, fitting and saving in the QFit form, and check the fitting
 * helpers on their own. The Load helper repeats the form's open-file steps and fills the form's
 * fields. Fit and Save then call the form's private handlers by name through reflection, so no
 * click or file dialog is needed. Poly evaluates the fitted coefficients so they can be compared
 * with the loaded data. Dialogs closes any modal window a step opens, so a test cannot hang on a
 * dialog. Each test that writes files works in its own temporary folder and deletes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using QFitForm = QFit.QFit;

namespace QFit.Tests
{
    public class QFitTests
    {
        static string Sample(string kind)
        {
            // Takes the first file in samples/<kind> beside the test assembly. An empty folder
            // throws. With several files, which one is taken depends on the listing order.
            return Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", kind))[0];
        }

        static string TempDir()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a new folder
            // and tests that run together do not collide.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Joins the load as Load File does once its file dialog has returned a file.
        static QFitForm Load(string path, QFitForm form = null)
        {
            form = form ?? new QFitForm();
            // Resets the form first, so a form that is passed in again starts from its defaults.
            // The save test relies on this when it loads a second file.
            form.SetFormDefaults();
            form.DatFileName = path;
            form.lblFileName.Text = path;
            // The serial is the file name without its extension: "1234567.dat" gives "1234567",
            // which the saved file names are built from.
            form.serial = Path.GetFileNameWithoutExtension(path);
            form.calDate = File.GetLastWriteTime(path);
            form.fileLoader.LoadFile(path);
#pragma warning disable 0197 // the form's own fields take the data, as in HandleOpenFile
            // Form derives from MarshalByRefObject, so passing its fields as out arguments raises
            // warning CS0197.
            form.fileLoader.PassDataToFrm(out form.ptnum, out form.pres, out form.temp, out form.fpres, out form.ftemp, out form.fref,
                out form.npts, out form.fP2, out form.fT2, out form.fR2, out form.model, out form.ptselim, out form.datLines);
#pragma warning restore 0197
            // Runs after the data has been handed over, so the option buttons can follow the
            // detected fit type.
            form.SetFormOptions();
            return form;
        }

        static void Call(QFitForm form, string name, params object[] args)
        {
            // Looks up only private or internal instance methods. An unknown name makes GetMethod
            // return null, so Invoke then throws. An exception inside the handler comes back
            // wrapped in TargetInvocationException.
            typeof(QFitForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        static void Fit(QFitForm form)
        {
            // Passes the form as the sender, as a click on the button would.
            Call(form, "btnFitData_Click", form, EventArgs.Empty);
        }

        static void Save(QFitForm form, string dir)
        {
            // Sets the folder and the .dat2 name that the save dialog would otherwise supply, then
            // writes straight away; serial 1234567 gives <dir>/1234567.dat2.
            form.SaveFilePath = dir;
            form.Dat2FileName = Path.Combine(dir, form.serial + ".dat2");
            Call(form, "Write_File");
        }

        // Runs a step, closes each dialog that it opens with Cancel, and returns their titles.
        static string[] Dialogs(Action step)
        {
            List<string> titles = new List<string>();
            // A Windows Forms timer ticks on the UI thread. The modal loop of a dialog keeps
            // pumping messages, so the tick still runs while the step is blocked in that dialog.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Copies the list with ToArray first, because closing a dialog changes
                    // Application.OpenForms while it is being walked. Setting DialogResult on a
                    // modal form closes it.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        titles.Add(dialog.Text);
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                step();
            }
            return titles.ToArray();
        }

        // Columns run over powers of Xt first, then each power of Xp: C(i * (n2 + 1) + j + 1) * Xp^i * Xt^j.
        static double Poly(double[] c, int n1, int n2, QFitForm form, int k)
        {
            // Shifts pressure and temperature by fp0 and ft0 and scales both by scale1, as the
            // form does before fitting. Example with n1 = 1 and n2 = 2: the term Xp·Xt² uses c[1·3
            // + 2 + 1] = c[6]. Indexing is 1-based, so c[0] is unused.
            double xp = form.scale1 * (form.fpres[k] - form.fp0), xt = form.scale1 * (form.ftemp[k] - form.ft0), v = 0;
            for (int i = 0; i <= n1; i++)
                for (int j = 0; j <= n2; j++)
                    v += c[i * (n2 + 1) + j + 1] * Math.Pow(xp, i) * Math.Pow(xt, j);
            return v;
        }

        static string[] ListLines(QFitForm form)
        {
            // The report lines of the last fit, as text.
            return form.List1.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Theory]
        [InlineData("std", "STD", "")]
        [InlineData("std", "STD", "de-DE")]
        [InlineData("ref", "REF", "")]
        [InlineData("dig", "DIG", "")]
        public void Load_SetsFitTypeAndLocksOtherTypes(string kind, string fitType, string culture)
        {
            CultureInfo user = Thread.CurrentThread.CurrentCulture;
            // An empty name selects the invariant culture. de-DE uses a decimal comma, so the load
            // is also run under that culture. The user's culture is put back straight after
            // loading.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            using (QFitForm form = Load(Sample(kind)))
            {
                Thread.CurrentThread.CurrentCulture = user;
                Assert.Equal(fitType, form.fileLoader.FitType);
                Assert.Equal(24, form.npts);
                // Only the option button that matches the fit type is checked.
                Assert.Equal(new[] { fitType == "REF", fitType == "DIG", fitType == "STD" },
                    new[] { form.optRefFit.Checked, form.optDigFit.Checked, form.optStdFit.Checked });
                // REF leaves Ref and Std enabled. STD leaves all three enabled. DIG leaves only
                // Dig enabled.
                Assert.Equal(new[] { fitType != "DIG", fitType == "DIG" || fitType == "STD", fitType != "DIG" },
                    new[] { form.optRefFit.Enabled, form.optDigFit.Enabled, form.optStdFit.Enabled });
                Assert.True(form.optTempC.Checked);
            }
        }

        [Fact]
        public void Fit_CoefficientsReproducePressures()
        {
            using (QFitForm form = Load(Sample("std")))
            {
                Fit(form);

                for (int k = 1; k <= form.npts; k++)
                    Assert.InRange(Poly(form.pc, form.nPP, form.nPT, form, k) - form.pres[k], -1.5, 1.5);
                Assert.InRange(form.dpmax, 0, 0.01);
                string[] lines = ListLines(form);
                Assert.Contains("number of data points: 24", lines);
                Assert.Contains("Fit Type:  STD", lines);
                Assert.Contains("Fit Order In fPres:  0", lines);
                // Counts the coefficient lines in the report, which start with two spaces and
                // "C(".
                Assert.Equal(16 + 4, lines.Count(l => l.StartsWith("  C(")));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Fit_AgainStartsFromTheLoadedData(bool celsius)
        {
            using (QFitForm form = Load(Sample("ref")))
            {
                // Both temperature units are tried, because the conversion to Fahrenheit must also
                // start again from the loaded values.
                form.optTempC.Checked = celsius;
                form.optTempF.Checked = !celsius;
                Fit(form);
                double[] pc = form.pc, tc = form.tc;
                Fit(form);
                Fit(form);
                // Three fits in a row must give exactly the same coefficients. A later fit must
                // not work on data that an earlier fit has already rescaled.
                Assert.Equal(pc, form.pc);
                Assert.Equal(tc, form.tc);
            }
        }

        [Fact]
        public void Fit_DigitalInFahrenheitFitsAndSavesFahrenheit()
        {
            string dir = TempDir();
            using (QFitForm form = Load(Sample("dig")))
            {
                form.optTempF.Checked = true;
                Fit(form);
                // A DIG fit's temperatures are fitted in units of tspan.
                for (int k = 1; k <= form.npts; k++)
                    Assert.InRange(Poly(form.tc, form.nTP, form.nTT, form, k) * form.tspan - (form.temp[k] * 9 / 5 + 32), -0.1, 0.1);
                Save(form, dir);
                // The third line of the .cft file holds the temperature unit.
                Assert.Equal("°F", File.ReadAllLines(Path.Combine(dir, form.serial + ".cft"))[2]);
            }
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Fit_WarnsWhenDigitalCoefficientsPassTheInt32Range(bool narrowBand)
        {
            string dir = TempDir();
            string path = Path.Combine(dir, "3456789.dat");
            string[] lines = File.ReadAllLines(Sample("dig"));
            // In narrow-band mode, every data row after the four header lines gets its count
            // fields 3 and 4 replaced by 8000000 plus a tenth of the count; 300000 becomes
            // 8030000. The counts now span a tenth of their former range on a large offset.
            for (int i = 4; narrowBand && i < lines.Length; i++)
            {
                string[] fields = lines[i].Split(',');
                fields[3] = (8000000 + int.Parse(fields[3]) / 10).ToString();
                fields[4] = (8000000 + int.Parse(fields[4]) / 10).ToString();
                lines[i] = string.Join(",", fields);
            }
            File.WriteAllLines(path, lines);
            using (QFitForm form = Load(path))
            {
                Fit(form);
                // Only the narrow-band data must raise the warning about the 32-bit limit.
                Assert.Equal(narrowBand, ListLines(form).Contains("*** coefficients exceed 32bit limit ***"));
            }
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("std", new[] { "1234567.cff", "1234567.cft", "1234567.dat2" })]
        [InlineData("ref", new[] { "2345678.crf", "2345678.crt", "2345678.dat2" })]
        [InlineData("dig", new[] { "3456789.cff", "3456789.cft", "3456789.dat2", "3456789.hex" })]
        public void Save_WritesTheFilesOfTheFitType(string kind, string[] files)
        {
            string dir = TempDir();
            using (QFitForm form = Load(Sample(kind)))
            {
                Fit(form);
                Save(form, dir);

                // The file names are sorted, so the check does not depend on the order of the
                // directory listing.
                Assert.Equal(files, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray());

                string[] cff = File.ReadAllLines(Path.Combine(dir, files[0]));
                // The file has 11 header lines, then 16 coefficients, then 8 trailing lines. Its
                // last line, index 34, holds the model.
                Assert.Equal(11 + 16 + 8, cff.Length);
                // A REF fit adds "R" to the serial.
                Assert.Equal(kind == "ref" ? form.serial + "R" : form.serial, cff[0]);
                Assert.Equal(new[] { "Pressure", "psia", "3", "1" }, cff.Skip(1).Take(4));
                // The first coefficient line, index 11, must equal pc[1] to six decimal places.
                Assert.Equal(form.pc[1], Convert.ToDouble(cff[11]), 6);
                Assert.Equal(form.model, cff[34]);

                string[] dat2 = File.ReadAllLines(form.Dat2FileName);
                // The first four lines of .dat2 are copied from the loaded file, then one row
                // follows per point. A REF row has one field more than other rows.
                Assert.Equal(form.datLines.Take(4), dat2.Take(4));
                Assert.Equal(4 + 24, dat2.Length);
                Assert.All(dat2.Skip(4), row => Assert.Equal(kind == "ref" ? 8 : 7, row.Split(',').Length));

                if (kind == "dig")
                {
                    string[] hex = File.ReadAllLines(Path.Combine(dir, files[3]));
                    // The .hex file has 16 data records and then the Intel HEX end-of-file record.
                    Assert.Equal(17, hex.Length);
                    Assert.Equal(":00000001FF", hex[16]);
                    foreach (string record in hex)
                    {
                        int sum = 0;
                        // Starts after the colon and adds each pair of hex digits as one byte.
                        // With the record's own checksum included, the total must be a multiple of
                        // 256.
                        for (int i = 1; i < record.Length; i += 2)
                            sum += Convert.ToInt32(record.Substring(i, 2), 16);
                        Assert.Equal(0, sum % 256);
                    }
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Save_WritesOnlyWhatTheUserChoseAndReportsAFailure()
        {
            string dir = TempDir();
            // The sample is copied in, so the folder starts with just this one file.
            string path = Path.Combine(dir, "1234567.dat");
            File.Copy(Sample("std"), path);
            using (QFitForm form = Load(path))
            {
                Fit(form);
                // Cancel in the save dialog writes nothing.
                Assert.Equal(new[] { "Save QFit Save Data File" },
                    Dialogs(() => Call(form, "btnSaveData_Click", form, EventArgs.Empty)));
                // A folder that is not there is reported.
                Assert.Equal(new[] { "QFit Save" }, Dialogs(() => Save(form, Path.Combine(dir, "missing"))));
                // A file loaded after a fit must be fitted before it is saved.
                Load(Sample("ref"), form);
                // The second file has not been fitted yet, so saving must stop and report it.
                Assert.Equal(new[] { "QFit Save" }, Dialogs(() => Call(form, "btnSaveData_Click", form, EventArgs.Empty)));
            }
            // After the cancel, the missing folder and the unfitted file, the folder must still
            // hold only the copied sample.
            Assert.Equal(new[] { path }, Directory.GetFiles(dir));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LoadFile_StartsEachFileFromAClearFitType()
        {
            Load_File qo = new Load_File();
            // The same loader reads a REF file and then a STD file. The result must not keep the
            // earlier REF type or point count.
            qo.LoadFile(Sample("ref"));
            qo.LoadFile(Sample("std"));
            Assert.Equal("STD", qo.FitType);
            Assert.Equal(24, qo.npts);
        }

        [Fact]
        public void LoadFile_RefusesAnUnconventionalHeader()
        {
            string dir = TempDir();
            string path = Path.Combine(dir, "1234567.dat");
            string[] lines = File.ReadAllLines(Sample("std"));
            // Changes the first field of the second header line from "PT" to "NO".
            lines[1] = "NO,PRES,TEMP,MODEL,SERIAL,DIFF1,DIFF2";
            File.WriteAllLines(path, lines);
            Load_File qo = new Load_File();
            qo.LoadFile(path);
            Assert.NotEqual("", qo.DatFileMsg);
            // Loading a good file with the same loader must clear the earlier message.
            qo.LoadFile(Sample("std"));
            Assert.Equal("", qo.DatFileMsg);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Polyfit_RecoversAKnownPolynomial()
        {
            QFit_Main qm = new QFit_Main();
            double[] x = new double[13], y = new double[13], z = new double[13];
            // Builds 12 points on a grid: x = k % 4 runs 1, 2, 3, 0 and y = k / 4 runs 0 to 3. z
            // is an exact polynomial, quadratic in x and linear in y.
            for (int k = 1; k <= 12; k++)
            {
                x[k] = k % 4;
                y[k] = k / 4;
                z[k] = 1 + 2 * y[k] + 3 * x[k] + 4 * x[k] * y[k] - 0.5 * x[k] * x[k];
            }
            double[] c, r;
            // With x order 2 and y order 1, coefficient c[i·2 + j + 1] belongs to x^i·y^j. So c[2]
            // is the y term (2), c[3] is x (3), c[4] is xy (4), c[5] is x² (−0.5) and c[6] is x²y
            // (0).
            qm.Polyfit(x, y, z, out c, out r, 12, 2, 1);
            double[] expected = { 1, 2, 3, 4, -0.5, 0 };
            for (int j = 1; j <= 6; j++) Assert.Equal(expected[j - 1], c[j], 9);
            // The data is exact, so every residual after the unused index 0 must be zero.
            Assert.All(r.Skip(1), d => Assert.Equal(0, d, 9));
        }

        [Theory]
        [InlineData("REF", 0.01 * (36000.0 * 7200000 / 7200720 - 30000))]
        [InlineData("DIG", 0.01 * 36000)]
        [InlineData("STD", 0.01 * (36000 - 30000))]
        public void Prescale_ScalesEachFitTypeItsOwnWay(string fitType, double expected)
        {
            QFit_Main qm = new QFit_Main();
            qm.fref = new double[] { 0, 7200720 };
            double[] x = { 0, 36000 };
            qm.Prescale(x, 0.01, 30000, 1, qm.fref, fitType);
            Assert.Equal(expected, x[1], 9);
        }

        [Fact]
        public void MinMax_TakesAbsoluteValues()
        {
            double min, max;
            // Index 0 (99) is left out. The absolute values of the next three, 3, 2 and 2.5, give
            // a minimum of 2 and a maximum of 3.
            new QFit_Main().MinMax(out min, out max, new double[] { 99, -3, 2, -2.5 }, 3);
            Assert.Equal(2, min);
            Assert.Equal(3, max);
        }

        [Theory]
        [InlineData("300000", "310000", "DIG")]
        [InlineData("300000", "31000", "STD")]
        public void LoadFile_DetectsDigitalCountsByTheirMean(string fp, string ft, string fitType)
        {
            string dir = TempDir();
            string path = Path.Combine(dir, "1234567.dat");
            // The smallest accepted layout: two header lines, a units line, a blank line and then
            // the data rows.
            File.WriteAllLines(path, new[] { "PT,PRES,TEMP,FPRES,FTEMP,DIFF1,DIFF2", "PT,PRES,TEMP,MODEL,SERIAL,DIFF1,DIFF2",
                "#,psia,C,LVX100,1234567,psia,C", "", "1,15,25," + fp + "," + ft + ",0,0", "2,3000,25," + fp + "," + ft + ",0,0" });
            Load_File qo = new Load_File();
            qo.LoadFile(path);
            // Both cases share the pressure counts of 300000. So the temperature counts alone,
            // 310000 against 31000, move the result between DIG and STD.
            Assert.Equal(fitType, qo.FitType);
            Assert.Equal(2, qo.npts);
            Directory.Delete(dir, true);
        }
    }
}
