/*
 * Exposes three embedded text resources as strings, each read afresh from the executing assembly
 * on every property access.
 */
using System.IO;
using System.Reflection;

namespace draftmng.Properties
{
    /// <summary>
    /// 埋め込みリソース（Resourcesフォルダ、stubs/table.js）の文字列
    /// </summary>
    internal class Resources
    {
        internal static string HtmlTemplate { get { return GetString("HtmlTemplate.html"); } }

        internal static string generic { get { return GetString("generic.css"); } }

        internal static string table { get { return GetString("table.js"); } }

        private static string GetString(string name)
        {
            // The name must match a manifest resource name exactly, because an unknown name gives
            // a null stream, which StreamReader rejects.
            using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(name)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
