/*
 * Helpers that show message boxes on the main form's UI thread and fetch a web page as text.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace TalviNor
{
    static class Functions
    {
        public static Boolean ConfirmDialog(String message)
        {
            DialogResult r = DialogResult.None;
            // The lambda writes r through its closure, and Invoke runs it synchronously on the UI
            // thread, so r is set before the result is read.
            Action ac = () =>
            {
                r = MessageBox.Show(Program.MainForm.Owner, message, "Confirm",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            };

            if (Program.MainForm.InvokeRequired)
            {
                Program.MainForm.Invoke(ac);
            }
            else
            {
                ac();
            }

            // Any answer other than Yes, including closing the box, gives false.
            return (r == DialogResult.Yes);
        }

        public static void Message(String text)
        {
            Action ac = () =>
            {
                MessageBox.Show(Program.MainForm.Owner, text);
            };

            if (Program.MainForm.InvokeRequired)
            {
                Program.MainForm.Invoke(ac);
            }
            else
            {
                ac();
            }
        }

        public static string GetWebPage(string URL)
        {
            // Any failure while requesting or reading is swallowed and leaves the empty string.
            // Setting Proxy to null sends the request without a proxy.
            string strResult = string.Empty;
            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(URL);
                objRequest.UserAgent = "TalviNor";
                objRequest.Proxy = null;

                WebResponse objResponse = objRequest.GetResponse();
                StreamReader sr = new StreamReader(objResponse.GetResponseStream());
                strResult = sr.ReadToEnd();
                objResponse.Close();
                sr.Close();
            }
            catch { }
            return strResult;
        }
    }
}
