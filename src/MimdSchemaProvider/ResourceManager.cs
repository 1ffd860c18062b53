/*
 * Loads a WPF resource dictionary built into the executing assembly on first use and returns its
 * entries as strings by key, optionally formatted with arguments. The dictionary is cached in a
 * static field, and if both load attempts fail the field stays null, so the next access tries
 * again.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace MimdSchemaProvider
{
    public static class ResourceManager
    {
        static ResourceDictionary ResourceDictionary
        {
            get
            {
                if (_dictionary == null)
                {
                    _dictionary = new ResourceDictionary();
                    // For an assembly named MimdSchemaProvider this gives
                    // "/MimdSchemaProvider;component/MimdSchemaResourceDictionary.xaml", which
                    // both load attempts reuse.
                    string source =
                        "/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/MimdSchemaResourceDictionary.xaml";
                    try
                    {
                        _dictionary.Source =
                            new Uri(@"pack://application:,,," + source,
                            UriKind.RelativeOrAbsolute);
                    }
                    catch (Exception)
                    {
                        // Resetting to null is what triggers the LoadComponent fallback below.
                        _dictionary = null;
                    }

                    if (_dictionary == null) //ok, now try to load it as a WPF resource dictionary at runtime
                    {
                        try
                        {
                            _dictionary =
                                (ResourceDictionary)Application
                                .LoadComponent(new Uri(source, UriKind.Relative));
                        }
                        catch (Exception exc)
                        {
                            Debug.WriteLine(exc.Message);
                        }
                    }
                }
                return _dictionary;
            }
        }

        private static ResourceDictionary _dictionary = null;

        public static string GetString(string key, params object[] args)
        {
            string s = "";
            try
            {
                s = ResourceDictionary[key].ToString();
                // Format runs only when arguments are given, so braces in plain resource text are
                // not parsed.
                if (!(args == null || args.Length <= 0))
                {
                    s = String.Format(s, args);
                }
            }
            catch (Exception)
            {
                // A missing key, a dictionary that failed to load, or a bad format placeholder all
                // end here, so callers get this text instead of an exception.
                return "Error: string '" + key + "' not found in ResourceDictionary";
            }
            return s;
        }
    }
}
