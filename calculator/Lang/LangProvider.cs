/*
 * Supplies interface text from a XAML resource dictionary that starts as Lang/Langxaml/zh.xaml.
 * SetLang points the dictionary at another file and then raises StaticPropertyChanged for every
 * public static property marked with NotifyAttribute, so bindings to those properties read the new
 * text. The text properties look up their key on every read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace calculator.Lang
{
    public class LangProvider
    {
        public static string CultureLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // 获取当前语言名称
            string languageName = culture.Name;
            // 获取当前语言的本地化名称
            string localizedLanguageName = culture.DisplayName;

            Console.WriteLine("当前语言名称：" + languageName);
            Console.WriteLine("当前语言本地化名称：" + localizedLanguageName);
            // Returns the culture name, then #, then the display name.
            return languageName + "#" + localizedLanguageName;
        }

        private static ResourceDictionary langRes = new ResourceDictionary()
        {
            Source = new Uri("Lang/Langxaml/zh.xaml", UriKind.RelativeOrAbsolute)
        };

        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// 设置语言
        /// </summary>
        public static void SetLang(string lang)
        {
            // For example, en loads Lang/Langxaml/en.xaml. Setting Source reloads the dictionary's
            // entries.
            langRes.Source = new Uri("Lang/Langxaml/" + lang + ".xaml", UriKind.RelativeOrAbsolute);
            //获取当前程序集
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            //获取程序集中的LangProvider类型
            Type type = currentAssembly.GetType("calculator.Lang.LangProvider");

            //获取类型中的静态属性
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Static | BindingFlags.Public);

            //遍历静态属性，对可通知的属性触发变更事件
            foreach (PropertyInfo property in properties)
            {

                // The type is found by its full name string, so renaming the class or namespace
                // breaks the lookup. Only properties marked Notify are announced, with a null
                // sender because they are static. RefreshMessage has no mark, so nothing is raised
                // for it, but its next read returns the new text.
                if (property.IsDefined(typeof(NotifyAttribute), true))
                {
                    StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(property.Name));
                }
            }
        }


        #region ("主界面")
        /// <summary>
        /// 菜单
        /// </summary>
        [Notify]  //用来标记属性是否可以通知
        public static string Caidan => langRes["caidan"].ToString();

        /// <summary>
        /// 标题
        /// </summary>
        [Notify]
        public static string Title => langRes["title"].ToString();
        /// <summary>
        /// 刷新消息
        /// </summary>
        public static string RefreshMessage => langRes["refreshMessage"].ToString();


        #endregion
    }
    /// <summary>
    /// 是否能通知
    /// </summary>
    public class NotifyAttribute : Attribute
    {
    }
}
