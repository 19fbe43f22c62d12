/*
 * Holds a process-wide UI language name that anyone may read or replace; it starts as the current
 * UI culture's name.
 */
using System.Globalization;

namespace AlvaLix.Common
{
    /// <summary>
    /// 界面语言设置，窗体按此语言加载资源字符串
    /// </summary>
    public static class LanguageManager
    {
        private static string currentLanguageName = CultureInfo.CurrentUICulture.Name;

        public static string CurrentLanguageName
        {
            get { return currentLanguageName; }
            set { currentLanguageName = value; }
        }
    }
}
