/*
 * Appends a record of an exception and each of its inner exceptions to a text file under C:\Temp.
 * Callers reach it through one lazily created shared instance. SetException rewrites the whole
 * file on each call: it reads any existing text, adds one block per exception in the chain,
 * outermost first, and writes everything back. If any of that fails, the failure's own message and
 * stack trace go to a separate timestamped file instead.
 */
using System;
using System.Text;

namespace VitalZenService
{
    public class ErrorManagerOnInstall
    {
        private static ErrorManagerOnInstall m_Instance = null;
        private string m_FileName = "";
        public static ErrorManagerOnInstall Instance
        {
            get
            {
                // The instance is created on first access, and later calls return the same object,
                // so callers using Instance share one log file.
                if (m_Instance == null)
                    m_Instance = new ErrorManagerOnInstall();

                return m_Instance;
            }
        }

        public ErrorManagerOnInstall()
        {
            // Ticks in the name give each instance its own file. SetException creates the
            // directory if it is absent.
            m_FileName = "C:\\Temp\\iError." + DateTime.Now.Ticks + ".txt";
        }

        public void SetException(Exception ex)
        {
            try
            {
                System.IO.Directory.CreateDirectory("C:\\Temp");
                System.Text.StringBuilder fileContext = new System.Text.StringBuilder();
                // Earlier records are read back first because WriteAllText replaces the file's
                // contents, and they would otherwise be lost.
                if (System.IO.File.Exists(m_FileName))
                    fileContext.AppendLine(System.IO.File.ReadAllText(m_FileName));

                bool moreToWrite = true;
                Exception currentEx = ex;

                while (moreToWrite)
                {
                    fileContext.AppendLine("***********************************************");
                    fileContext.AppendLine("Type : " + currentEx.GetType());
                    fileContext.AppendLine();
                    fileContext.AppendLine("Message : " + currentEx.Message);
                    fileContext.AppendLine();
                    fileContext.AppendLine("StackTrace : " + currentEx.StackTrace);

                    // This walks the InnerException chain. For example, an exception wrapping one
                    // inner exception produces two blocks: the outer one, then the inner one.
                    if (currentEx.InnerException != null)
                    {
                        moreToWrite = true;
                        currentEx = currentEx.InnerException;
                    }
                    else
                        moreToWrite = false;
                }

                System.IO.File.WriteAllText(m_FileName, fileContext.ToString());
            }
            catch (Exception methodEx)
            {
                string fileName = "C:\\Temp\\mainIError." + DateTime.Now.Ticks + ".txt";
                System.IO.File.WriteAllText(fileName, methodEx.Message + " \n\n " + methodEx.StackTrace);
            }
        }
    }
}
