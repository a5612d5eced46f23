/*
 * Lets the operator record the volumes of two gels, the conditioning solution and the waste, plus
 * the two gel names, and stores them in C_Config. On load, the microlitre values in C_Config are
 * shown in millilitres in the numeric controls. OK runs VerifyGelVolume. With consumable barcoding
 * off, that writes every value at once. With it on, each gel whose volume or name changed first
 * adjusts the old barcode's record, then prompts for a kit barcode until one is accepted or the
 * prompt is cancelled. ProcessBarcodeEntry updates the database, the stored gel name and the logs
 * for each barcode tried.
 */
namespace FragmentAnalyzer
{
    using ClassLib_Utilities;
    using System;
    using System.Windows.Forms;

    public partial class FormSolutionVol : Form
    {
        /// <summary>
        /// Entering this exact text in the barcode prompt sets AppInfo.BarcodeEnabled to false and
        /// accepts the gel without a database update.
        /// </summary>
        private static readonly string OVERRIDE_BARCODE = "OVERRIDE_BARCODE_PLACEHOLDER";
        /// <summary>
        /// Passed to ProcessBarcodeEntry to select which C_Config gel name is overwritten; any
        /// other number makes it throw.
        /// </summary>
        private static readonly int GEL_1_NUMBER = 1;
        private static readonly int GEL_2_NUMBER = 2;

        public FormSolutionVol()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.fragment_analyzer_controller_software;
        }

        /// <summary>
        /// Converts microlitres to millilitres and clamps the volume to between ctrl.Minimum and
        /// the capacity. For example, max 250000 and vol 260000 give 250 mL for both Maximum and
        /// Value. The clamp and the order of the two assignments matter because NumericUpDown
        /// rejects a Value outside Minimum..Maximum, and the configured capacity can be above the
        /// designer's Maximum.
        /// </summary>
        private void SetNumCtrl(NumericUpDown ctrl, int max_uL, int vol_uL)
        {
            decimal max_mL = (decimal)max_uL / 1000.0m;
            decimal vol_mL = (decimal)vol_uL / 1000.0m;

            if (vol_mL > max_mL)
            {
                vol_mL = max_mL;
            }
            if (vol_mL < ctrl.Minimum)
            {
                vol_mL = ctrl.Minimum;
            }

            ctrl.Maximum = max_mL;
            ctrl.Value = vol_mL;
        }

        /// <summary>
        /// Runs when the form loads, so the controls show whatever C_Config holds at that moment.
        /// </summary>
        private void FormSolutionVol_Load(object sender, EventArgs e)
        {
            this.SetNumCtrl(this.numGel1, C_Config.gel1Sz, C_Config.gel1Vol);
            this.SetNumCtrl(this.numGel2, C_Config.gel2Sz, C_Config.gel2Vol);
            this.SetNumCtrl(this.numCond, C_Config.condSz, C_Config.condVol);
            this.SetNumCtrl(this.numWaste, C_Config.wasteSz, C_Config.wasteVol);

            this.textGel1Name.Text = C_Config.gel1Name;
            this.textGel2Name.Text = C_Config.gel2Name;
        }

        /// <summary>
        /// VerifyGelVolume may already have called Close; DialogResult is set to OK whichever path
        /// it took.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.VerifyGelVolume();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Volumes go back to C_Config as whole microlitres through (int)(Value * 1000); 12.3 mL
        /// becomes 12300. In the barcode path, gel 1 and gel 2 are handled one after the other by
        /// the same steps, and cancelling gel 1 does not stop gel 2 from being checked.
        /// </summary>
        private void VerifyGelVolume()
        {
            BarcodeOutcome outcome = BarcodeOutcome.DEFAULT_FAIL;
            BarcodeOutcome outcome2 = BarcodeOutcome.DEFAULT_FAIL;
            bool closeFormAfter = true;
            string barcode = "";

            // With barcoding off, names and all four volumes are written in one WriteConfiguration
            // call and no database is touched.
            if (!ConfigTable.GetConsumableBarcodingSetting())
            {
                C_Config.gel1Vol = (int)(numGel1.Value * 1000);
                C_Config.gel2Vol = (int)(numGel2.Value * 1000);
                C_Config.gel1Name = this.textGel1Name.Text;
                C_Config.gel2Name = this.textGel2Name.Text;
                C_Config.condVol = (int)(numCond.Value * 1000);
                C_Config.wasteVol = (int)(numWaste.Value * 1000);
                C_Config.WriteConfiguration();
            }
            else  // Do barcode processing for consumables
            {
                int newVolume = (int)(numGel1.Value * 1000);
                // Either a different microlitre volume or an edited name sends gel 1 through the
                // barcode steps; if both are unchanged, gel 1 is left alone.
                if (C_Config.gel1Vol != newVolume ||
                    C_Config.gel1Name != this.textGel1Name.Text)  // Try new consumable, update DB
                {
                    // Get volume of current gel, in mL, then refund consumable gel to DB
                    int consumed_gel1_ml = C_Config.gel1Vol / 1000;
                    // Barcodes with unlimited use are skipped. Otherwise the old barcode is
                    // updated with the negative of its current volume, in whole millilitres (12500
                    // µL gives 12), and a non-KNOWN_BARCODE outcome is only logged.
                    if (!clsBarcodeProcessor.BarcodeAllowsUnlimitedUse(C_Config.gel1Barcode))
                    {
                        BarcodeOutcome poutcome = clsBarcodeProcessor.UpdateOrInsertBarcode(C_Config.gel1Barcode, -consumed_gel1_ml);
                        if (poutcome != BarcodeOutcome.KNOWN_BARCODE)
                        {
                            clsLog.ErrorLog("Gel Barcode", "Failed to refund to barcode " + C_Config.gel1Barcode);
                        }
                    }

                    // move on to processing new gel. If it succeeds, write the changes.
                    bool allGood = true;
                    // The loop repeats the prompt until ProcessBarcodeEntry reports a new or known
                    // barcode, or the prompt is cancelled (barcode null). A failed kit lookup or a
                    // No answer leaves outcome at DEFAULT_FAIL, so the user is asked again.
                    outcome = BarcodeOutcome.DEFAULT_FAIL;
                    while (outcome != BarcodeOutcome.KNOWN_BARCODE &&
                           outcome != BarcodeOutcome.NEW_BARCODE &&
                           barcode != null)
                    {
                        barcode = GetBarcodeFromDialog(true, newVolume / 1000);  // this returns a string of the barcode the user inputted, or null if they cancelled the dialog.
                        if (barcode != null)
                        {
                            // Ensure user intended to change gel names.
                            KitProperties barcodeKit = clsBarcodeProcessor.GetKitProperties(barcode);
                            if (barcodeKit == null)
                            {
                                allGood = false; // Error should be reported by the above functions.
                            }
                            else
                            {
                                string barcodeName = barcodeKit.GelName;

                                // The kit's gel name is compared with the stored gel1Name, not the
                                // text box, so a typed name does not suppress the confirmation.
                                if (clsBarcodeProcessor.GetKitProperties(barcode).GelName != C_Config.gel1Name)
                                {
                                    if (MessageBox.Show("Are you sure you would like to change from " +
                                        C_Config.gel1Name + " to " + barcodeName, "You are changing Gel 1",
                                        MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        allGood = false;
                                    }
                                    else
                                    {
                                        allGood = true;
                                    }
                                }
                                else
                                {
                                    allGood = true;
                                }
                            }

                            // The override check follows the kit lookup, so allGood depends on
                            // whether that lookup succeeded. The barcode is then cleared and
                            // outcome is forced to end the loop, which means an empty gel1Barcode
                            // is saved if allGood is true.
                            if (OVERRIDE_BARCODE == barcode)
                            {
                                AppInfo.BarcodeEnabled = false;
                                barcode = "";
                                outcome = BarcodeOutcome.KNOWN_BARCODE;

                                closeFormAfter = true;
                            }
                            else if (allGood)
                            {
                                // The volume is passed in microlitres; ProcessBarcodeEntry
                                // converts it to millilitres and, on success, replaces gel1Name
                                // with the kit's name.
                                outcome = ProcessBarcodeEntry(GEL_1_NUMBER, barcode, newVolume);
                            }
                        }
                        else
                        {
                            allGood = false;
                        }
                    }

                    // Atempt to write out the new configuration settings
                    if (barcode != null)
                    {
                        // gel1Name is not taken from the text box here; on the non-override path
                        // it was already set from the kit by ProcessBarcodeEntry.
                        if (allGood)
                        {
                            C_Config.gel1Barcode = barcode;
                            C_Config.gel1Vol = (int)(numGel1.Value * 1000);
                            C_Config.condVol = (int)(numCond.Value * 1000);
                            C_Config.wasteVol = (int)(numWaste.Value * 1000);
                            C_Config.WriteConfiguration();
                        }
                    }
                    else // user cancelled barcode scan
                    {
                        // This passes the positive consumed amount, the opposite of the earlier
                        // negative update, and it runs whether or not that earlier update
                        // happened.
                        BarcodeOutcome refundOutcome = clsBarcodeProcessor.UpdateOrInsertBarcode(C_Config.gel1Barcode, consumed_gel1_ml);
                        if (refundOutcome != BarcodeOutcome.KNOWN_BARCODE)
                        {
                            clsLog.ErrorLog("Gel Barcode", "Failed to refund to barcode " + C_Config.gel1Barcode);
                        }
                        // This only skips the final write of the conditioning and waste volumes
                        // and the Close call at the end of this method.
                        closeFormAfter = false;
                    }
                }

                // do the same for gel 2
                newVolume = (int)(numGel2.Value * 1000);
                // The reset matters because a cancelled gel 1 prompt leaves barcode null, which
                // would otherwise stop the gel 2 loop before it asks.
                barcode = "";
                // Gel 2 repeats the gel 1 steps with the gel 2 fields, the same trigger rule and
                // GEL_2_NUMBER.
                if (C_Config.gel2Vol != newVolume ||
                    C_Config.gel2Name != this.textGel2Name.Text)  // Try new consumable, update DB
                {
                    // Get volume of current gel, in mL, then refund consumable gel to DB
                    int consumed_gel2_ml = C_Config.gel2Vol / 1000;
                    // This uses the same rules as gel 1: unlimited-use barcodes are skipped, and a
                    // failed update is logged but does not stop the flow.
                    if (!clsBarcodeProcessor.BarcodeAllowsUnlimitedUse(C_Config.gel2Barcode))
                    {
                        BarcodeOutcome poutcome = clsBarcodeProcessor.UpdateOrInsertBarcode(C_Config.gel2Barcode, -consumed_gel2_ml);
                        if (poutcome != BarcodeOutcome.KNOWN_BARCODE)
                        {
                            clsLog.ErrorLog("Gel Barcode", "Failed to refund to barcode " + C_Config.gel2Barcode);
                        }
                    }

                    // move on to processing new gel. If it succeeds, write the changes.
                    bool allGood = true;
                    outcome2 = BarcodeOutcome.DEFAULT_FAIL;
                    // outcome2 is separate from outcome, so a gel 1 result cannot end this loop
                    // early.
                    while (outcome2 != BarcodeOutcome.KNOWN_BARCODE &&
                           outcome2 != BarcodeOutcome.NEW_BARCODE &&
                           barcode != null)
                    {
                        barcode = GetBarcodeFromDialog(false, newVolume / 1000);  // this returns a string of the barcode the user inputted, or null if they cancelled the dialog.
                        if (barcode != null)
                        {
                            // Ensure user intended to change gel names.
                            KitProperties barcodeKit = clsBarcodeProcessor.GetKitProperties(barcode);
                            if (barcodeKit == null)
                            {
                                allGood = false; // Error should be reported by the above functions.
                            }
                            else
                            {
                                string barcodeName = barcodeKit.GelName;

                                // A confirmation appears only when the kit's gel name differs from
                                // the stored gel2Name; answering No brings the prompt back.
                                if (clsBarcodeProcessor.GetKitProperties(barcode).GelName != C_Config.gel2Name)
                                {
                                    if (MessageBox.Show("Are you sure you would like to change from " +
                                        C_Config.gel2Name + " to " + barcodeName, "You are changing Gel 2",
                                        MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        allGood = false;
                                    }
                                    else
                                    {
                                        allGood = true;
                                    }
                                }
                                else
                                {
                                    allGood = true;
                                }
                            }

                            // The override affects gel 2 the same way as gel 1, and it also
                            // disables barcoding for the whole application through
                            // AppInfo.BarcodeEnabled.
                            if (OVERRIDE_BARCODE == barcode)
                            {
                                AppInfo.BarcodeEnabled = false;
                                barcode = "";
                                outcome2 = BarcodeOutcome.KNOWN_BARCODE;

                                closeFormAfter = true;
                            }
                            else if (allGood)
                            {
                                outcome2 = ProcessBarcodeEntry(GEL_2_NUMBER, barcode, newVolume);
                            }
                        }
                        else
                        {
                            allGood = false;
                        }
                    }

                    // Atempt to write out the new configuration settings
                    if (barcode != null)
                    {
                        if (allGood)
                        {
                            // Conditioning and waste volumes are written again even if the gel 1
                            // block already saved them; the values are the same, so the result
                            // does not change.
                            C_Config.gel2Barcode = barcode;
                            C_Config.gel2Vol = (int)(numGel2.Value * 1000);
                            C_Config.condVol = (int)(numCond.Value * 1000);
                            C_Config.wasteVol = (int)(numWaste.Value * 1000);
                            C_Config.WriteConfiguration();
                        }
                    }
                    else // user cancelled barcode scan
                    {
                        // After a cancel, gel2Barcode and gel2Vol stay unchanged in C_Config, and
                        // the dialog is not closed by this method.
                        BarcodeOutcome refundOutcome = clsBarcodeProcessor.UpdateOrInsertBarcode(C_Config.gel2Barcode, consumed_gel2_ml);
                        if (refundOutcome != BarcodeOutcome.KNOWN_BARCODE)
                        {
                            clsLog.ErrorLog("Gel Barcode", "Failed to refund to barcode " + C_Config.gel2Barcode);
                        }
                        closeFormAfter = false;
                    }
                }
            }

            // This method runs from btnOK_Click before OK is assigned, so DialogResult is normally
            // still None here and the conditioning and waste volumes are saved.
            if (closeFormAfter)
            {
                if (DialogResult.OK == this.DialogResult || DialogResult.None == this.DialogResult)   // None shows up when the form was closed normally
                {
                    C_Config.condVol = (int)(numCond.Value * 1000);
                    C_Config.wasteVol = (int)(numWaste.Value * 1000);
                    C_Config.WriteConfiguration();
                }

                Close();
            }

        }

        // Return null if the dialog was cancelled, otherwise return the barcode that was input.
        private string GetBarcodeFromDialog(bool changingGel1, int volume_ml)
        {
            string barcode = null;

            FormBarcodeEntry frmBarcodeEntry = new FormBarcodeEntry();
            if (changingGel1)
            {
                frmBarcodeEntry.promptTextBox.Text = "Gel 1 (" + textGel1Name.Text + ") volume was changed to " + numGel1.Value +
                    " ml.\nPlease enter the barcode of the consumable kit for Gel 1:";
            }
            else
            {
                frmBarcodeEntry.promptTextBox.Text = "Gel 2 (" + textGel2Name.Text + ") volume was changed to " + numGel2.Value +
                    " ml.\n Please enter the barcode of the consumable kit for Gel 2:";
            }
            DialogResult answer = frmBarcodeEntry.ShowDialog();

            if (DialogResult.OK == answer)
            {
                barcode = frmBarcodeEntry.barcodeEntryBox.Text;
            }

            return barcode;
        }

        /// <summary>
        /// Returns KNOWN_BARCODE without a database call for unlimited-use barcodes. Otherwise it
        /// records volume_microliters / 1000 whole millilitres against the barcode. Each outcome is
        /// turned into one message, which is logged (event log on success, error log on failure)
        /// and shown in a message box. On NEW_BARCODE or KNOWN_BARCODE it also sets the matching
        /// C_Config gel name from the kit.
        /// </summary>
        private BarcodeOutcome ProcessBarcodeEntry(int changingGelNumber, string barcode, int volume_microliters)
        {
            if (changingGelNumber < 1 || changingGelNumber > 2)
            {
                throw new ArgumentException("Invalid argument to ProcessBarcodeEntry(...): ChangingGelNumber should be 1 or 2!");
            }

            string message = "";
            bool positiveOutcome = false;
            BarcodeOutcome outcome = BarcodeOutcome.DEFAULT_FAIL;
            int volume_ml = volume_microliters / 1000;

            // A null barcode leaves outcome at DEFAULT_FAIL and produces the
            // verification-unsuccessful message.
            if (barcode != null)
            {
                if (clsBarcodeProcessor.BarcodeAllowsUnlimitedUse(barcode))
                {
                    //Can use as much of this as you want!
                    outcome = BarcodeOutcome.KNOWN_BARCODE;
                }
                else
                {
                    // Do the update.
                    outcome = clsBarcodeProcessor.UpdateOrInsertBarcode(barcode, volume_ml);
                }
            }

            switch (outcome)
            {
                case BarcodeOutcome.DEFAULT_FAIL:
                    message = "Verification unsuccessful for barcode <" + barcode + "> for gel slot " + changingGelNumber + ".";
                    break;

                case BarcodeOutcome.DATABASE_FAIL:
                    message = "Database was not able to insert barcode <" + barcode + "> for gel slot " + changingGelNumber + ".";
                    break;

                case BarcodeOutcome.INVALID_BARCODE:
                    message = "Invalid barcode <" + barcode + "> entered for gel slot " + changingGelNumber + ".";
                    break;

                case BarcodeOutcome.EXPIRED_BARCODE:
                    message = "Expired barcode <" + barcode + "> entered for gel slot " + changingGelNumber + ".";
                    break;

                case BarcodeOutcome.KNOWN_BARCODE_TOO_MUCH_VOLUME_ADDED:
                    message = "Barcode <" + barcode + "> does not have enough capacity left. Please use a different barcode.";
                    break;

                // Both successful outcomes are treated the same; this is the only place the gel
                // names change in the barcode path.
                case BarcodeOutcome.NEW_BARCODE:
                case BarcodeOutcome.KNOWN_BARCODE:
                    positiveOutcome = true;

                    message = "Barcode <" + barcode + "> successfully scanned for consumable <" +
                        clsBarcodeProcessor.GetKitProperties(barcode).GelName + ">.";
                    if (GEL_1_NUMBER == changingGelNumber)
                    {
                        C_Config.gel1Name = clsBarcodeProcessor.GetKitProperties(barcode).GelName;
                    }
                    else if (GEL_2_NUMBER == changingGelNumber)
                    {
                        C_Config.gel2Name = clsBarcodeProcessor.GetKitProperties(barcode).GelName;
                    }

                    break;

                // The exception is thrown before any logging or message box, so nothing is shown
                // to the user for an outcome not listed above.
                default:
                    message = "ProcessBarcodeEntry(...): Could not process previously unknown BarcodeOutcome: " + outcome;
                    throw new ArgumentException(message);
            }

            if (positiveOutcome)
            {
                clsLog.EventLog("Barcode", message);
            }
            else
            {
                clsLog.ErrorLog("Barcode", message);
            }
            // The message box appears for every listed outcome, so a failure is reported before
            // the caller's loop asks again.
            MessageBox.Show(message);

            return outcome;
        }

        /// <summary>
        /// Nothing is written to C_Config or the database on this path; the button's designer
        /// DialogResult is also Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
