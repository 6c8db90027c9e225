/*
 * Supplies UI strings from a XAML resource dictionary that starts on the English file and can be
 * swapped while running. Each marked static property reads its key from the current dictionary on
 * every get. SetLang changes the dictionary source, then raises StaticPropertyChanged for each
 * marked property so WPF static bindings read the strings again.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace DrabeRia.Lang
{
    public class LangProvider
    {
        /// <summary>
        /// 获取语言
        /// </summary>
        /// <returns></returns>
        public static string cultureLanguage()
        {
            // Callers split the result on '#': index 0 is the culture name, such as zh-CN, and
            // index 1 is the display name.
            var currentCulture = System.Globalization.CultureInfo.CurrentCulture;
            var cultureName = currentCulture.Name;
            var displayName = currentCulture.DisplayName;

            // 在控制台上输出语言名称和本地化名称
            Console.WriteLine("当前语言名称：" + cultureName);
            Console.WriteLine("当前语言本地化名称：" + displayName);

            // 将语言名称和本地化名称合并为一个字符串并返回
            return cultureName + "#" + displayName;
        }

        /// <summary>
        /// Every key read below must exist in each language file, because a missing key yields null
        /// before ToString is called.
        /// </summary>
        private static ResourceDictionary langRes = new ResourceDictionary() { Source = new Uri("lang/Langxaml/en.xaml", UriKind.RelativeOrAbsolute) };

        [Notify]
        public static string MenuName => langRes["str"].ToString();
        [Notify]
        public static string Title => langRes["title"].ToString();
        [Notify]
        public static string Select => langRes["Select"].ToString();
        [Notify]
        public static string TolNum=> langRes["TolNum"].ToString();
        [Notify]
        public static string Start => langRes["Start"].ToString();
        [Notify]
        public static string RandomRes => langRes["RandomRes"].ToString();
        [Notify]
        public static string Reset => langRes["Reset"].ToString();
        [Notify]
        public static string Restart => langRes["Restart"].ToString();
        [Notify]
        public static string RefreshMessage => langRes["refreshMessage"].ToString();
        [Notify]
        public static string Mode => langRes["mode"].ToString();

        /// <summary>
        /// 动态切换语言
        /// </summary>
        public static event PropertyChangedEventHandler StaticPropertyChanged;

        public static void SetLang(string lang)
        {
            // A lang value of "zh-CN" gives Lang/Langxaml/zh-CN.xaml, and assigning Source reloads
            // the dictionary from that file.
            langRes.Source = new Uri("Lang/Langxaml/" + lang + ".xaml", UriKind.RelativeOrAbsolute);

            var langType = Assembly.GetExecutingAssembly().GetType("DrabeRia.Lang.LangProvider");
            var propertyInfos = langType.GetProperties(BindingFlags.Static | BindingFlags.Public);
            foreach (var pi in propertyInfos)
            {
                // Properties without [Notify] are skipped, so a new string property needs the
                // attribute to refresh after a switch.
                if (pi.IsDefined(typeof(NotifyAttribute), true))
                {
                    StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(pi.Name));
                }
            }
        }
    }

    /// <summary>
    /// Marker with no members, checked only by SetLang to choose which properties to announce.
    /// </summary>
    public class NotifyAttribute : Attribute
    {
    }
}
