using DrabeRia.Lang;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DrabeRia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public ShareDatas sharedDatas;

        /// <summary>
        /// 声明 Random 类型的 random 变量，用于产生随机数
        /// </summary>
        private Random random;

        /// <summary>
        /// 声明 List<int> 类型的变量 numbers，用于存储随机生成的数字
        /// </summary>
        private List<int> numbers;

        /// <summary>
        /// 声明 List<string> 类型的变量 result，用于存储抽取的随机数，并以字符串形式显示在界面上
        /// </summary>
        private List<string> result;

        /// <summary>
        /// 声明 double 类型的变量 screenratio，用于存储当前屏幕的分辨率比例
        /// </summary>
        private double screenratio;

        /// <summary>
        /// 声明 int 类型的变量 screenwidth，用于存储当前屏幕的宽度
        /// </summary>
        private int screenwidth;

        /// <summary>
        /// 声明 int 类型的变量 screenheiget，用于存储当前屏幕的高度
        /// </summary>
        private int screenheiget;

        /// <summary>
        /// 声明 double 类型的变量 screenradiowidth，用于存储当前屏幕的宽度比例
        /// </summary>
        private double screenradiowidth;

        /// <summary>
        /// 声明 double 类型的变量 screenradioheight，用于存储当前屏幕的高度比例
        /// </summary>
        private double screenradioheight;

        // 定义字段来控制抽的数字的个数和显示的文本框的个数
        private int dianMingShu = 3; // 默认为3
        private int dianMingShuMax = 5; // 最大值为5
        private int rollpeoples = 30;

        /// <summary>
        /// 声明 DispatcherTimer 类型的变量 disTimer，用于定时检查屏幕分辨率
        /// </summary>
        private DispatcherTimer disTimer;

        /// <summary>
        /// 声明了一个名为 mygreen 的 SolidColorBrush 上色刷子,它是一个用于纯色填充的类，可以将指定的颜色应用到UI元素上,初始化为#8D7A7A
        /// </summary>
        private SolidColorBrush mygreen = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8D7A7A"));
        /// <summary>
        /// 声明了一个名为 mygrey 的 SolidColorBrush 上色刷子,它是一个用于纯色填充的类，可以将指定的颜色应用到UI元素上,初始化为Rgb(216, 216, 216)
        /// </summary>
        private SolidColorBrush mygrey = new SolidColorBrush(Color.FromRgb(216, 216, 216));

        /// <summary>
        /// MainWindow类的构造函数，用于初始化组件和设置主程序
        /// </summary>
        public MainWindow()
        {
            //设置程序语言
            var languagearr = LangProvider.cultureLanguage().Split('#');

            // Culture name and display name are joined by '#', so index 1 always exists. Any
            // Simplified Chinese culture maps to zh-CN, the listed Traditional ones to zh-TW, and
            // everything else keeps the English default.
            if (languagearr[0] == "zh-CN" || languagearr[1].Contains("简体") && languagearr[1].Contains("中国") || languagearr[0] == "zh" || languagearr[0] == "zh-SG" || languagearr[0] == "zh-Hans" || languagearr[0] == "zh-Hans-HK" || languagearr[0] == "zh-Hans-MO")
            {
                LangProvider.SetLang("zh-CN");
            }
            else if (languagearr[0] == "zh-HK" || languagearr[0] == "zh-Hant" || languagearr[0] == "zh-MO" || languagearr[0] == "zh-TW")
            {
                LangProvider.SetLang("zh-TW");
            }



            // The shared data must exist before InitializeComponent, and the size is set without
            // centering because WindowStartupLocation centers the window on first show.
            sharedDatas = new ShareDatas();
            InitializeComponent();
            SetWinZoom(false);
            CountUpInit();
            rtb.DataContext= sharedDatas;
            rtb.TextChanged += Rtb_TextChanged;
            // No taskbar entry and topmost, so the window stays over classroom content.
            this.ShowInTaskbar = false;
            this.Topmost = true;
        }

        /// <summary>
        /// 开启计时器，每隔一秒执行一次 disTimer_Tick() 方法
        /// </summary>
        private void CountUpInit()
        {
            // Polls every second for a change in screen scaling, since the window size depends on
            // it.
            disTimer = new DispatcherTimer();
            disTimer.Tick += new EventHandler(disTimer_Tick);
            disTimer.Interval = TimeSpan.FromSeconds(1);
            disTimer.Start();
        }

        /// <summary>
        /// 每隔一秒检查当前屏幕的分辨率是否发生变化，如果变化则重新计算窗口大小和位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void disTimer_Tick(object sender, EventArgs e)
        {
            //每隔一秒定时判断屏幕分辨率是否发生变化
            if (screenradiowidth != SystemParameters.PrimaryScreenWidth)
            {
                // The cached width is device-independent, so a change of DPI or resolution changes
                // PrimaryScreenWidth and triggers a resize and recenter.
                SetWinZoom(true);
            }
        }

        private void Rtb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 宽度随点名数量，结果由绑定显示
            rtb.Width = dianMingShu * 100;
        }

        /// <summary>
        /// 计算当前屏幕的分辨率比例，并将比例值返回。
        /// </summary>
        /// <returns>当前屏幕的分辨率比例</returns>
        private double ScreenRatio()
        {
            // 获取当前屏幕的宽度和高度
            screenwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            screenheiget = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            // 获取当前屏幕的宽度和高度（以设备无关单位为单位）
            screenradiowidth = System.Windows.SystemParameters.PrimaryScreenWidth;
            screenradioheight = System.Windows.SystemParameters.PrimaryScreenHeight;
            // 计算屏幕分辨率比例
            // Pixel size from Windows Forms divided by WPF's device-independent size gives the
            // scale, e.g. 1920 / 1536 = 1.25.
            double radio = screenwidth / screenradiowidth;
            // 四舍五入到 0.25 的倍数
            // Rounding to quarters absorbs odd results: 1.27 times 4 is 5.08, which rounds to 5,
            // and 5 / 4 gives 1.25.
            return Math.Round(radio * 4) / 4;
        }

        /// <summary>
        /// 设置程序窗口的缩放
        /// </summary>
        /// <param name="mode">
        /// mode 表示缩放模式，为 true 时表示窗口位于屏幕正中央，为 false 时不改变窗口位置
        /// </param>
        /// <returns>
        /// 如果成功返回 true，否则返回 false
        /// </returns>
        private bool SetWinZoom(bool mode)
        {
            try
            {
                // 获取当前显示器的分辨率比例
                screenratio = ScreenRatio();
                // 设置窗口的宽高
                // Half the physical screen expressed in device-independent units; on 1920x1080 at
                // 1.25 the window is 768x432.
                this.Width = screenwidth / 2 / screenratio;
                this.Height = screenheiget / 2 / screenratio;

                // 设置窗口的定位
                if (mode)
                {
                    // 如果 mode 为 true，则窗口位于屏幕正中央
                    this.Left = ((screenradiowidth - this.Width) / 2);
                    // Centering uses device-independent screen size to match Width and Height.
                    this.Top = ((screenradioheight - this.Height) / 2);
                }
                return true;
            }
            catch (Exception e)
            {
                // Failures are logged and the previous size kept rather than crashing a timer
                // tick.
                LogHelper.Error("获取屏幕缩放比" + e, null);
                return false;
            }
        }

        /// <summary>
        /// 减少点名数量，修改UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Jian_Click(object sender, RoutedEventArgs e)
        {
            // 减少 dianMingShu 的值
            dianMingShu--;
            // 修改按钮的前景色为绿色
            btn_Jia.Foreground = mygreen;
            // 如果 dianMingShu 的值小于 2，则将 dianMingShu 设置为 1，并修改按钮的前景色为灰色
            if (dianMingShu < 2)
            {
                // Lower bound is 1; the minus button is greyed to signal the limit while still
                // clickable.
                dianMingShu = 1;
                btn_Jian.Foreground = mygrey;
            }
            // 将 dianMingShu 的值设置为文本标签的内容
            DianMingShu.Content = dianMingShu.ToString();
        }

        /// <summary>
        /// 增加点名数量，修改UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Jia_Click(object sender, RoutedEventArgs e)
        {
            // 增加 dianMingShu 的值
            dianMingShu++;
            // 修改按钮的前景色为绿色
            btn_Jian.Foreground = mygreen;
            // 如果 dianMingShu 的值大于 dianMingShuMax-1，则将 dianMingShu 设置为 dianMingShuMax，并修改按钮的前景色为灰色
            if (dianMingShu > dianMingShuMax - 1)
            {
                // Upper bound is dianMingShuMax (5), matching the five result boxes.
                dianMingShu = dianMingShuMax;
                btn_Jia.Foreground = mygrey;
            }
            // 将 dianMingShu 的值设置为文本标签的内容
            DianMingShu.Content = dianMingShu.ToString();
        }

        /// <summary>
        /// 开始点名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            // 修改按钮以及提示文本的显示状态
            // Only the result area and the restart and reset buttons stay visible while drawing.
            btn_start.Visibility = Visibility.Hidden;
            totaltext.Visibility = Visibility.Hidden;
            nums.Visibility = Visibility.Hidden;
            DianMingShu.Visibility = Visibility.Hidden;
            btn_Jian.Visibility = Visibility.Hidden;
            btn_Jia.Visibility = Visibility.Hidden;
            // 修改文本
            selecttext.Text = LangProvider.RandomRes;

            // 获取点名数量
            dianMingShu = Convert.ToInt32(DianMingShu.Content);

            // 设置富文本框的宽度
            rtb.Width= dianMingShu * 100;
            // 显示富文本框
            rtb.Visibility = Visibility.Visible;

            // 获取总人数框中的文本，获取总人数
            rollpeoples = Convert.ToInt32(totalnum.Text);
            // 隐藏开始按钮
            btn_start.Visibility = Visibility.Hidden;
            // 显示重新抽取按钮
            btn_restart.Visibility = Visibility.Visible;
            // 禁用重新抽取按钮
            btn_restart.IsEnabled = false;
            // 显示重置按钮
            btn_reset.Visibility = Visibility.Visible;
            //隐藏模式切换
            ModeTip.Visibility = Visibility.Hidden;
            ModeSelect.Visibility = Visibility.Hidden;
            // 禁用重置按钮
            btn_reset.IsEnabled = false;
            // 启动一个新线程来执行抽取操作
            // Drawing runs off the UI thread so Thread.Sleep does not freeze the window; UI work
            // goes through Dispatcher.
            new Thread(ChouFives).Start();
        }

        /// <summary>
        /// 重新开始抽取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            // Disabled here, before the thread starts, so a second quick click cannot start an
            // overlapping draw.
            btn_restart.IsEnabled = false;
            // 启动一个新线程来执行抽取操作
            new Thread(ChouFives).Start();
        }

        /// <summary>
        /// 重置窗口状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Restores the input state hidden by Start_Click; the last results remain in
            // sharedDatas.
            // 隐藏重新抽取按钮
            btn_restart.Visibility = Visibility.Hidden;
            // 隐藏重置按钮
            btn_reset.Visibility = Visibility.Hidden;
            // 显示开始按钮
            btn_start.Visibility = Visibility.Visible;
            // 显示提示文本
            totaltext.Visibility = Visibility.Visible;
            // 显示输入框
            nums.Visibility = Visibility.Visible;
            // 显示点名数量
            DianMingShu.Visibility = Visibility.Visible;
            // 显示按钮
            btn_Jian.Visibility = Visibility.Visible;
            btn_Jia.Visibility = Visibility.Visible;
            // 显示文本
            selecttext.Text = LangProvider.Select;
            //显示模式切换
            ModeTip.Visibility = Visibility.Visible;
            ModeSelect.Visibility = Visibility.Visible;
            // 隐藏富文本
            rtb.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// ChouFives方法用于抽取结果，通过ChouFive方法完成
        /// </summary>
        private void ChouFives()
        {
            // 禁用重新开始按钮
            this.Dispatcher.Invoke(new Action(() => { btn_restart.IsEnabled = false; }));

            // 抽取20次结果
            for (int i = 0; i < 20; i++)
            {
                // Twenty draws 20 ms apart give the brief shuffle effect; the last draw is the one
                // shown.
                ChouFive();
                // 控制每次抽取的时间间隔
                Thread.Sleep(20);
            }
            // 启用重新开始按钮
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Both buttons become usable only after the shuffle finishes.
                btn_restart.IsEnabled = true;
                btn_reset.IsEnabled = true;
            }));
        }

        /// <summary>
        /// ChouFive方法用于抽取结果，并将结果显示到窗口中
        /// </summary>
        private void ChouFive()
        {
            // 产生随机数
            random = new Random();
            // 初始化list
            numbers = new List<int>();
            // Numbers 1..rollpeoples form the pool; removing each picked entry keeps the picks
            // distinct.
            for (int i = 1; i <= rollpeoples; i++)
            {
                numbers.Add(i);
            }
            // 初始化结果列表
            result = new List<string>();
            // 取10次随机数放入结果列表
            for (int i = 0; i < 10 && numbers.Count > 0; i++)
            {
                // Up to 10 picks are taken, but at least 5 are needed for Text1..Text5; the input
                // minimum of 5 keeps that true.
                int index = random.Next(0, numbers.Count);
                result.Add(numbers[index] + "");
                numbers.RemoveAt(index);
            }
            // 设置界面文本内容
            // Setting shared data from the worker thread relies on WPF marshalling PropertyChanged
            // for bindings.
            sharedDatas.Text1 = result[0];
            sharedDatas.Text2 = result[1];
            sharedDatas.Text3 = result[2];
            sharedDatas.Text4 = result[3];
            sharedDatas.Text5 = result[4];
        }

        /// <summary>
        /// 关闭程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 当用户按下 Enter 键时，调用 CheckTotalNum() 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CheckTotalNum();
            }
        }

        /// <summary>
        /// 当文本框失去焦点时，调用 CheckTotalNum() 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckTotalNum();
        }

        /// <summary>
        /// 用于验证总人数文本框的输入是否符合要求，小于 6 时设为 5，最大不超过 999
        /// </summary>
        private void CheckTotalNum()
        {
            try
            {
                // Values below 6 become 5 and above 999 become 999; text that cannot be parsed
                // also becomes 5.
                if (Convert.ToInt32(totalnum.Text) < 6)
                {
                    totalnum.Text = "5";
                }
                if (Convert.ToInt32(totalnum.Text) > 999)
                {
                    totalnum.Text = "999";
                }
            }
            catch (Exception)
            {
                totalnum.Text = "5";
            }
        }

        /// <summary>
        /// 翻译
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lang_Click(object sender, RoutedEventArgs e)
        {
            // The button Tag holds the language file name passed to SetLang.
            LangProvider.SetLang((sender as Button).Tag.ToString());
        }

        /// <summary>
        /// 在用户输入的文本框中，限制用户输入的内容只能是数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the first character of each input chunk is checked, so pasted text is not
            // filtered here.
            if (!Char.IsDigit(e.Text[0]))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 开关按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            // 设置方框样式
            // Looked up from application resources, so the style must be defined there or the
            // lookup returns null.
            var myStyle = (Style)Application.Current.Resources["ShadowBorderStyle2"];
            // 把设置好的方框样式应用到方框上
            border1.Style = myStyle;
            border2.Style = myStyle;
            border3.Style = myStyle;
            border4.Style = myStyle;
            border5.Style = myStyle;

            // 设置字体样式
            text1.Foreground = new SolidColorBrush(Colors.White);
            text2.Foreground = new SolidColorBrush(Colors.White);
            text3.Foreground = new SolidColorBrush(Colors.White);
            text4.Foreground = new SolidColorBrush(Colors.White);
            text5.Foreground = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// 恢复所有控件的默认值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // 设置方框样式
            var myStyle = (Style)Application.Current.Resources["ShadowBorderStyle"];
            // 把设置好的方框样式应用到方框上
            border1.Style = myStyle;
            border2.Style = myStyle;
            border3.Style = myStyle;
            border4.Style = myStyle;
            border5.Style = myStyle;

            // 设置字体样式
            text1.Foreground = mygreen;
            text2.Foreground = mygreen;
            text3.Foreground = mygreen;
            text4.Foreground = mygreen;
            text5.Foreground = mygreen;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle None there is no title bar; dragging anywhere moves the window.
            this.DragMove();
        }
    }
}
