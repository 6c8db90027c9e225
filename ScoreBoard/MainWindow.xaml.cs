/*
 * Runs an always-on-top scoreboard window with two counters, each shown as a tens box and a ones
 * box and stepped by plus and minus buttons. The constructor picks a Chinese language file from
 * the system culture and sizes the window to half the primary screen. It also starts a one-second
 * timer that resizes and recenters the window when the screen's logical width changes.
 */
using ScoreBoard.Lang;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.Remoting.Contexts;
using System.Windows.Threading;
using static System.Collections.Specialized.BitVector32;
using System.Net.NetworkInformation;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace ScoreBoard
{
    public partial class MainWindow : Window
    {
        public ShareDatas sharedDatas;
        private Random random;
        private List<int> numbers;
        private List<string> result;
        private double screenratio;
        private int screenwidth;
        private int screenheiget;
        private double screenradiowidth;
        private double screenradioheight;

        private int dianMingShu = 3;//抽取次数
        private int dianMingShuMax = 5;//一次抽取次数
        private int rollpeoples = 30;//滚动名单
        private DispatcherTimer disTimer;
        private SolidColorBrush mygreen = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8D7A7A"));
        private SolidColorBrush mygrey = new SolidColorBrush(Color.FromRgb(216, 216, 216));
        public MainWindow()
        {
            //处理中文地区被强制切换成英文
            string[] language = LangProvider.cultureLanguage().Split('#');
            // && binds tighter than ||, so the display-name test needs both words; a culture
            // matching neither branch keeps the English dictionary that LangProvider loads first.
            if (language[0] == "zh-CN" || language[1].Contains("简体") && language[1].Contains("中国") || language[0] == "zh" || language[0] == "zh-SG" || language[0] == "zh-Hans" || language[0] == "zh-Hans-HK" || language[0] == "zh-Hans-MO")
            {
                LangProvider.SetLang("zh-CN");
            }
            else if (language[0] == "zh-HK" || language[0] == "zh-Hant" || language[0] == "zh-MO" || language[0] == "zh-TW")
            {
                LangProvider.SetLang("zh-TW");
            }

            sharedDatas = new ShareDatas();
            InitializeComponent();

            SetWinZoom(false);
            // 每秒检查屏幕分辨率是否变化
            disTimer = new DispatcherTimer();
            disTimer.Tick += new EventHandler(disTimer_Tick);
            disTimer.Interval = TimeSpan.FromSeconds(1);
            disTimer.Start();
            rtb.DataContext = sharedDatas;
            rtb.TextChanged += Rtb_TextChanged;
            this.ShowInTaskbar = false;//任务栏不显示窗体图标
            this.Topmost = true;

        }
       
        public void disTimer_Tick(object sender, EventArgs e)
        {
            // screenradiowidth holds the logical width seen at the last resize; once it differs,
            // SetWinZoom(true) reads it again, so the timer acts once per change.
            if (screenradiowidth != System.Windows.SystemParameters.PrimaryScreenWidth)
            {
                SetWinZoom(true);
            }
        }
        //文本框内容变化时固定宽度
        private void Rtb_TextChanged(object sender, TextChangedEventArgs e)
        {
            rtb.Width = 220;
        }

        //1. 获取屏幕缩放比
        private double ScreenRatio()
        {
            //获取屏幕尺寸
            screenwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            screenheiget = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            //获取系统窗口尺寸
            screenradiowidth = SystemParameters.PrimaryScreenWidth;
            screenradioheight = SystemParameters.PrimaryScreenHeight;
            // Physical width over logical width gives the scaling, rounded to the nearest quarter:
            // 1920 / 1536 = 1.25, and a ratio of 1.3 also rounds to 1.25.
            return Math.Round((screenwidth / screenradiowidth) * 4) / 4; //缩放比例按0.25取整
        }
        //2. 根据屏幕分辨率调整大小
        private bool SetWinZoom(bool mode)
        {
            try
            {
                screenratio = ScreenRatio();
                // Half the physical size in logical units: 1920 x 1080 at ratio 1.25 gives a 768 x
                // 432 window.
                Width = screenwidth / 2 / screenratio;
                Height = screenheiget / 2 / screenratio;
                // The constructor passes false, so at startup only the size is set; recentering
                // happens after a screen change.
                if (mode)
                {
                    //窗口居中
                    Left = (screenradiowidth - Width) / 2;
                    Top = (screenradioheight - Height) / 2;
                }
                return true;
            }
            catch (Exception error)
            {
                // A failure is logged and reported as false; neither the constructor nor the timer
                // uses the result.
                LogHelper.Error("获取屏幕缩放比" + error, null); return false;
            }
        }
        private void Jian_Click(object sender, RoutedEventArgs e)
        {
            // The two digit blocks are read as one number: "1"+"2" gives 12, and two empty blocks
            // give 0 through the leading "0". Non-digit text makes Convert throw.
            int num = Convert.ToInt32("0" + text1.Text + text2.Text);
            if (num > 0)
            {
                num--;
                // The number is split back into tens and ones: 12 - 1 = 11 gives "1" and "1".
                text1.Text = (num / 10).ToString();
                text2.Text = (num % 10).ToString();
            }
            else
            {
                // At zero both boxes are set to "0", which also turns two empty boxes into zeros.
                text1.Text = "0";
                text2.Text = "0";
            }

        }
        private void Jia_Click(object sender, RoutedEventArgs e)
        {
            int num = Convert.ToInt32("0" + text1.Text + text2.Text);
            num++;
            // There is no upper limit: 99 + 1 = 100 puts "10" in the tens box and "0" in the ones
            // box.
            text1.Text = (num / 10).ToString();
            text2.Text = (num % 10).ToString();
        }

        private void Jia_ClickBlue(object sender, RoutedEventArgs e)
        {
            // The same two-box counting as Jia_Click, applied to the second counter in text4 and
            // text5.
            int num = Convert.ToInt32("0" + text4.Text + text5.Text);
            num++;
            text4.Text = (num / 10).ToString();
            text5.Text = (num % 10).ToString();
        }
        private void Jian_ClickBlue(object sender, RoutedEventArgs e)
        {
            int num = Convert.ToInt32("0" + text4.Text + text5.Text);
            if (num > 0)
            {
                num--;
                text4.Text = (num / 10).ToString();
                text5.Text = (num % 10).ToString();
            }
            else
            {
                text4.Text = "0";
                text5.Text = "0";
            }
        }
        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            text1.Text = "0";
            text2.Text = "0";
            text4.Text = "0";
            text5.Text = "0";
        }
        //关闭
        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        //切换语言
        private void lang_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag is used as the language file name under Lang/Langxaml, such as
            // zh-CN or zh-TW.
            LangProvider.SetLang((sender as Button).Tag.ToString());

        }
        //输入必须为数字
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the first character of the typed text is checked; marking the event handled
            // stops the text from reaching the box.
            if (!Char.IsDigit(e.Text, 0))
            {
                e.Handled = true;
            }
        }
        //鼠标拖拽窗口
        void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window with the mouse while the left button stays down.
            DragMove();
        }

    }

}
