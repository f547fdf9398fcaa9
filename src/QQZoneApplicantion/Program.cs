 /*
  * The application entry point. It turns on visual styles and runs the QQZone form on an STA
  * thread until that form closes.
  */
 using System;
 using System.Windows.Forms;
 
 using Primestinc.Util;
         

using System.Web;
using ICSharpCode.SharpZipLib.GZip;

namespace QQZoneApplicantion
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new QQZone());
        }
    }
}
