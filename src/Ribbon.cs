/*
 * Supplies the add-in's custom ribbon to Office through IRibbonExtensibility. Office calls
 * GetCustomUI to get the ribbon markup, which is read as text from a resource embedded in the
 * assembly. Office then calls Ribbon_Load with the live ribbon object, which is kept in a field.
 * ComVisible lets Office reach the class through COM.
 */
namespace F4_PRO
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using System.IO;
    using Microsoft.Office.Core;


    [System.Runtime.InteropServices.ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        private IRibbonUI ribbon;

        public Ribbon()
        {
        }

        #region IRibbonExtensibility Members

        /// <summary>
        /// The ribbonID argument is ignored, so every ribbon request gets the same markup; if no
        /// resource with that name is embedded, the result is null.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText("F4_PRO.Ribbon.xml");
        }

        #endregion

        #region Указатели на процедуры обратного вызова на ленте

        // Здесь, в области 'Обратные вызовы', можно добавлять обратные вызовы для событий ленты.

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            // The field stays null until Office has called this load callback.
            this.ribbon = ribbonUI;
        }

        #endregion

        #region Вспомогательные функции

        /// <summary>
        /// Compares names with an ordinal, case-insensitive comparison and returns the whole text
        /// of the first matching resource, or null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
