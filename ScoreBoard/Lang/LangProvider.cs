/*
 * Serves UI text from a XAML resource dictionary that starts as the English file and can be
 * swapped for another language at runtime. Each getter reads its key from the current dictionary
 * on every call. After SetLang replaces the dictionary source, it raises the static change event
 * for the marked getters, so WPF bindings to them read the new text.
 */
using log4net.Core;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace ScoreBoard.Lang
{
    public class LangProvider
    {
        //检测当前系统语言
        public static string cultureLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string langname = culture.Name;
            string langname1 = culture.DisplayName;
            Console.WriteLine("当前语言名称：" + langname);
            Console.WriteLine("当前语言本地化名称：" + langname1);
            // The '#' joins the culture code and its display name so the caller can split them
            // back into two parts.
            return langname + "#" + langname1;
        }
        private static ResourceDictionary langRes = new ResourceDictionary() { Source = new Uri("lang/Langxaml/en.xaml", UriKind.RelativeOrAbsolute) };
        #region Getters
        [Notify]
        public static string MenuName => langRes["str"].ToString();
        [Notify]
        public static string Title => langRes["title"].ToString();
        [Notify]
        public static string Select => langRes["Select"].ToString();
        [Notify]
        public static string TolNum => langRes["TolNum"].ToString();
        [Notify]
        public static string Start => langRes["Start"].ToString();
        [Notify]
        public static string RandomRes => langRes["RandomRes"].ToString();
        [Notify]
        public static string Reset => langRes["Reset"].ToString();
        [Notify]
        public static string Restart => langRes["Restart"].ToString();
        /// <summary>
        /// RefreshMessage and Mode carry no Notify mark, so SetLang raises nothing for them; they
        /// give the new text only when read again.
        /// </summary>
        public static string RefreshMessage => langRes["refreshMessage"].ToString();
        public static string Mode => langRes["mode"].ToString();
        #endregion
        public static event PropertyChangedEventHandler StaticPropertyChanged;
        /// <summary>
        /// 设置语言加载资源
        /// </summary>
        /// <param name="lang"></param>
        public static void SetLang(string lang)
        {
            langRes.Source = new Uri($"Lang/Langxaml/{lang}.xaml", UriKind.RelativeOrAbsolute);
            var cl = Assembly.GetExecutingAssembly().GetType("ScoreBoard.Lang.LangProvider");
            var pps = cl.GetProperties(BindingFlags.Public | BindingFlags.Static);
            // Each marked property raises the event once with its own name; unmarked properties
            // are skipped.
            foreach (var pp in pps)
                if (pp.IsDefined(typeof(NotifyAttribute), true))
                    StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(pp.Name));
        }
    }
    public class NotifyAttribute : Attribute { }
}
