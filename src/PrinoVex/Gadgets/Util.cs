using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Alerts, the about box, the prerequisite check and the licence check that the windows share.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows a message box captioned with the title: Yes and No for Choice.YESNO, OK otherwise.
        /// </summary>
        public static DialogResult ShowAlert(string p_strBrand, string p_strTitle, string p_strMessage,
            Choice p_choice, IconType p_iconType)
        {
            MessageBoxButtons buttons = p_choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            MessageBoxIcon icon;
            switch (p_iconType)
            {
                case IconType.WARNING: icon = MessageBoxIcon.Warning; break;
                case IconType.INFORMATION: icon = MessageBoxIcon.Information; break;
                case IconType.QUESTION: icon = MessageBoxIcon.Question; break;
                default: icon = MessageBoxIcon.Error; break;
            }
            return MessageBox.Show(p_strMessage, p_strTitle, buttons, icon);
        }

        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage)
        {
            return ShowAlert(string.Empty, p_strTitle, p_strMessage, Choice.OK, IconType.INFORMATION);
        }

        /// <summary>
        /// Checks each component the caller flags and tells the user which is missing and what needs
        /// it; p_blExit says whether the program then ends.
        /// </summary>
        public static void CheckPrerequisite(Requisite p_requisite, bool p_blExit)
        {
            if (p_requisite.OfficeUpgrade && !IsOffice2007OrLaterInstalled())
            {
                ShowAlert(string.Empty, "Prerequisite missing",
                    "Microsoft Office 2007 or later is not installed. It is needed to export the recovered workbook.",
                    Choice.OK, IconType.WARNING);
                if (p_blExit)
                    Environment.Exit(1);
            }
        }

        /// <summary>
        /// Office 2007 is version 12.0; each installed version has an InstallRoot under its key.
        /// </summary>
        private static bool IsOffice2007OrLaterInstalled()
        {
            using (RegistryKey officeKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office"))
            {
                if (officeKey == null)
                    return false;
                foreach (string strVersion in officeKey.GetSubKeyNames())
                {
                    double dblVersion;
                    if (double.TryParse(strVersion, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out dblVersion) && dblVersion >= 12
                        && officeKey.OpenSubKey(strVersion + @"\Common\InstallRoot") != null)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The licence check. This is the demo build: it is never the full version.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }

        public static void ShowAboutUs(string p_strCompany, string p_strTitle, string p_strVersion, string p_strWebsite)
        {
            MessageBox.Show(p_strTitle + Environment.NewLine + "Version " + p_strVersion + Environment.NewLine
                + p_strCompany + Environment.NewLine + p_strWebsite,
                "About " + p_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
