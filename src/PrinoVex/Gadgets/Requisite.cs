/*
 * Holds one boolean flag per named prerequisite; as a struct, a fresh value has every flag false.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public struct Requisite
    {
        public bool LotusNotes;
        public bool Outlook;
        public bool Redemption;
        public bool Novell;
        public bool NLSXBE;
        public bool OutlookConfigured;
        public bool AccessToFileSystem;
        public bool FrameWork35;
        public bool Office;
        public bool OfficeUpgrade;
    }
}
