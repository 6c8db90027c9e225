/*
 * Runs a single-instance calculator window: the constructor exits if another copy holds the named
 * mutex, binds the window to a ShareDatas instance and scales sizes and fonts to the display
 * ratio. Button handlers edit the display res and the formula label lbl. Fields carry state
 * between clicks: num1 and oper hold the pending left operand and operator, isinput decides
 * whether the next digit appends or starts a new number, and iscount marks an operator awaiting
 * its right operand. Opera calls Equal first when an operator is already pending.
 */
using calculator.Events;
using System;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace calculator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public ShareDatas sharedDatas; //自定义的类
        private string oper = "";//运算符号
        /// <summary>
        /// True while a number is being typed, so digits append. It is set false after an operator,
        /// equals, unary function or clear, so the next digit replaces the display.
        /// </summary>
        private bool isinput = true;//判断按钮是要触发写入还是运算

        private string sf; // 取反，等号，开方，x2
        private string clr; // CE，C，AC
        private double result = 0;
        
        private double num1 = 0;//以“减“，”加“，”乘“，”除”开始
        private string str3;
        private double num2 = 0;
        /// <summary>
        /// The label is built from formula_front (left operand text), formula_symbol (operator) and
        /// formula_value (the last right-hand or unary expression).
        /// </summary>
        private string formula_front; //公式
        private string formula_symbol; //公式
        private string formula_back; //公式
        private bool formula_equal = false; //判断是否等于
        private string formula_value; //输入的值
        /// <summary>
        /// Set when an operator is stored, so Equal only computes after an operator was pressed.
        /// Equal clears it again.
        /// </summary>
        private bool iscount = false;//判断是否继续运算
        /// <summary>
        /// Set by Equal so the next unary function drops the old left part from the label.
        /// </summary>
        private bool isequal = false;//判断是否是等于

        private double screenratio; //屏幕比
        private double screenratiolast;
        private int screenwidth;
        private int screenheiget;
        private static double screenradiowidth;  
        private double screenradioheight;
        private DispatcherTimer disTimer; //定时检查屏幕比例

        public MainWindow()
        {
            SingleInstance();
            sharedDatas = new ShareDatas(); //创建ShareDatas类的实例
            // The context is set before InitializeComponent so the XAML bindings to fontsize1,
            // fontsize2 and tuichu find their source while the window loads.
            this.DataContext = sharedDatas;//使用ShareDatas类的实例
            InitializeComponent();
            ShowInTaskbar = false;//不在任务栏显示
            SetWinZoom(true);
            disTimer = new DispatcherTimer();
            disTimer.Tick += new EventHandler(disTimer_Tick);
            disTimer.Interval = TimeSpan.FromSeconds(1);
            disTimer.Start();
        }

        private static Mutex mutex;//进程存续期间持有，单实例才不失效

        private static void SingleInstance()
        {
            // The out flag is true only when this call created the mutex. If a mutex of that name
            // already exists, the process ends with exit code 0.
            mutex = new Mutex(true, "mgcenter", out bool createdNew);
            if (!createdNew)
            {
                System.Environment.Exit(0);

            }
        }

        private bool SetWinZoom(bool mode)
        {
            ///得到windows屏幕的相关设置
            try
            {
                //获取系统当前比例
                screenratio = ScreenRatio();
                // Sizes are base values divided by the ratio. At 1.5 the window is 680 by 960, the
                // fonts are 21.3 and 42.7, and the close button is 26.7.
                sharedDatas.FontScale = 1/screenratio;
                this.Width = 1020/screenratio;
                this.Height = 1440/screenratio;
                sharedDatas.tuichu = 40/screenratio;
                sharedDatas.fontsize1 = 32/screenratio;
                sharedDatas.fontsize2 = 64/screenratio;

                //根据比例重新设置位置
                if (mode)
                {
                    // Centring uses the screen size that ScreenRatio just cached, so ScreenRatio
                    // must run first. For example, (1280 - 680) / 2 puts Left at 300.
                    this.Left = (screenradiowidth - this.Width) / 2;
                    this.Top = (screenradioheight - this.Height ) / 2;
                }
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public void disTimer_Tick(object sender, EventArgs e)
        {
            // Rescales only when a fresh reading differs from the ratio last applied. The reading
            // itself also refreshes the cached screen sizes and FontScale.
            screenratiolast = screenratio;
            if (screenratiolast != ScreenRatio())
            { SetWinZoom(true); }
        }

        private double ScreenRatio()
        {
            screenwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            screenheiget = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            screenradiowidth = SystemParameters.PrimaryScreenWidth;
            screenradioheight = SystemParameters.PrimaryScreenHeight;
            // Windows Forms gives pixels and WPF gives device-independent units, so the quotient
            // is the display scale, e.g. 1920 / 1280 = 1.5. It is then rounded to the nearest
            // quarter: 1.3 gives round(5.2) / 4 = 1.25.
            double ratio = screenwidth / screenradiowidth;
            sharedDatas.FontScale = 1 / ratio;
            ratio = Math.Round(ratio * 4) / 4;
            return ratio;
        }


        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            
            // After an operator, equals or unary function, a digit starts a new number. Otherwise
            // it appends, except that a lone 0 is replaced, so 0 then 7 shows 7.
            if (!isinput) //判断要重新输入还是运算
            {
                res.Text = btn.Content.ToString();
            }
            else
            {
                if (res.Text == "0")
                {
                    res.Text = btn.Content.ToString();
                }
                else
                    res.Text += btn.Content.ToString();
            }
            formula_value = res.Text;
            isinput = true;

        }
        private void Equal(object sender, RoutedEventArgs e)
        {
            Equal();
        }
        private void Equal()
        {
            try
            {
                // Computes only when an operator is pending. The flags below are still set either
                // way.
                isinput = false;
                if (iscount)
                {
                    if (res.Text != "")
                    {
                        // Example: 7 + 3 = gives num1 7, oper + and num2 3. The result is 10, the
                        // label shows 7+3= and the display shows 10.
                        num2 = Double.Parse(res.Text);
                        switch (oper)
                        {
                            case "+":
                                result = num1 + num2;//保存结果
                                break;
                            case "-":
                                result = num1 - num2;
                                break;
                            case "x":
                                result = num1 * num2;
                                break;
                            case "÷":
                                    if (num2 == 0)
                                {
                                    res.Text = "除数不能为零";
                                }
                                else
                                {
                                    result = num1 / num2;//商
                                }
                                break;
                            // With no stored operator, the entered number itself becomes the
                            // result.
                            default:
                                result = num2;
                                break;
                        }
                        //恢复初始状态
                        oper = "";
                        formula_value = res.Text;
                        lbl.Text = formula_front + formula_symbol + formula_value + "=";
                        if (res.Text == "除数不能为零")
                        {
                            // 除数为零时提示留在显示框中，不写入上一次的结果
                            lbl.Text = formula_front + formula_symbol + num2 + "=";
                        }
                        // A decimal result of 20 or more characters is cut to its first 18
                        // characters, and one unit of the last kept place is added, away from
                        // zero, when the first cut character (index 18) is 5 or more. Exponent
                        // forms and shorter results are shown as formatted.
                        else if (result.ToString().Length >= 20 && result.ToString().Contains("."))
                        {
                            if (!result.ToString().Contains("E"))
                            {
                                double num4 = Double.Parse(result.ToString().Substring(0, 18));
                                if (Double.Parse(result.ToString().Substring(18, 1)) >= 5)
                                {
                                    num4 += Math.Sign(result) * Math.Pow(10, result.ToString().IndexOf('.') - 17);
                                }
                                res.Text = num4.ToString();
                            } else
                            {
                                res.Text = result.ToString();
                            }
                        }
                        else
                        {
                            res.Text = result.ToString();
                        }
                    }
                }
            }catch
            {
                // Any parse failure above shows an error label and empties the display.
                lbl.Text = "出错";
                res.Text = "";
            }
            iscount = false;
            isequal = true;
        }

        private void Decimal(object sender, RoutedEventArgs e)
        {
            // When a new number is due, after an operator or equals, the point starts it as 0.
            if (!isinput) //新数字以0.开始
            {
                res.Text = "0.";
                isinput = true;
            }
            else if (res.Text != "")
            {
                // Adds a point only when the last segment of the display has none, so pressing it
                // again on 3.1 does nothing. An empty display becomes 0.
                string[] parts = res.Text.Split(new string[] { oper }, StringSplitOptions.RemoveEmptyEntries);
                if (!parts[parts.Length - 1].Contains("."))
                {
                    res.Text += ".";
                }
            }
            else
            {
                res.Text = "0.";
            }
        }
        private void Opera(object sender, RoutedEventArgs e)
        {
            bool isswitch = !isinput && res.Text == formula_front && lbl.Text == formula_front + formula_symbol;//连按运算符只换符号
            isinput = false;
            if (res.Text != "")
            {
                try
                {
                    iscount = true;
                    // First operator: the display becomes the left operand, and the label shows it
                    // with the symbol, e.g. 12+.
                    if (oper == "")
                    {
                        num1 = Double.Parse(res.Text);
                        oper = ((Button)sender).Content.ToString();//存储乘除加减自定义符号
                        formula_front = res.Text;
                        formula_symbol = oper;
                        lbl.Text = formula_front + formula_symbol;
                        iscount = true;
                    }
                    else
                    {
                        // With an operator already pending, Equal evaluates it first, and its
                        // displayed result becomes the new left operand. For example, 2 + 3 then x
                        // gives num1 5 and the label 5x, while 7 + then x gives num1 7 and 7x.
                        if (!isswitch) Equal();
                        iscount = true;//Equal已清除，重新挂起运算
                        num1 = Double.Parse(res.Text);//记录下输出窗口值
                        oper = ((Button)sender).Content.ToString();
                        formula_front = res.Text;
                        formula_symbol = oper;
                        lbl.Text = formula_front + formula_symbol;
                    }
                }
                catch
                        {
                    // Reached when the display text does not parse as a number.
                    lbl.Text = "请使用二元运算";
                    res.Text = "";
                }



            }
        }

        private void button_clr(object sender, RoutedEventArgs e)
        {
            clr = ((Button)sender).Content.ToString();
            switch (clr)
            {
                case "CE":
                    // CE resets the display only while typing. Either way, the next digit starts a
                    // new number.
                    if (isinput)
                    { res.Text = "0"; }
                    isinput = false;
                    break;
                // C clears the display and the formula pieces but keeps num1, oper and iscount, so
                // a pending operation still applies on the next equals.
                case "C":
                    formula_front = "";
                    formula_symbol = "";
                    formula_back = "";
                    res.Text = "0";
                    lbl.Text = ""; //清除上一输入的值
                    isinput = false;
                    break;
                case "AC":
                    formula_front = "";
                    formula_symbol = "";
                    formula_back = "";
                    res.Text = "0";
                    lbl.Text = ""; //清除上一输入的值
                    isinput = false;
                    iscount = false;
                    oper = ""; //清除挂起的运算
                    break;
                case "←":
                    // Works only while typing. A single character becomes 0 (7 gives 0), longer
                    // text loses its last character (12 gives 1), and 0 is left alone.
                    if (isinput)
                    {
                        if (res.Text.Length == 1)
                        {
                            res.Text = "0";
                        }
                        if (res.Text != "0")
                        {
                            res.Text = res.Text.Substring(0, res.Text.Length - 1);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void button_sf(object sender, RoutedEventArgs e)
        {
            // Applies a one-operand function to the displayed number and writes its expression
            // into the label, e.g. 9 then √X shows √(9) and 3.
            isinput = false;
            // 显示框中不是数字（如除零提示）时不运算
            if (Double.TryParse(res.Text, out result))
            {
                sf = ((Button)sender).Content.ToString();
                switch (sf)
                {
                    case "±":
                        result = -1 * result;
                        break;
                    case "√X":
                        result = Math.Sqrt(result); //开方
                        formula_value = "√("+res.Text +")";
                        break;
                    case "%":
                        result = result / 100; //百分比
                        formula_value = res.Text+"/100";
                        break;
                    case "X²":
                        result = Math.Pow(result, 2); //平方
                        formula_value = "Sqr(" + res.Text + ")";
                        break;
                    case "1/X":
                        // Zero stays 0 instead of being divided, and the label keeps its previous
                        // expression.
                        if (result == 0)
                        {
                            result = 0;
                        }
                        else
                        {
                            result = 1 / result;
                            formula_value = "1/(" + res.Text + ")";
                        }
                        break;
                    default:
                        break;
                }
                // Right after equals, the old left operand and symbol are dropped. Within a
                // pending operation the label reads like 9+Sqr(4).
                if (isequal)
                {
                    formula_front = "";
                    formula_symbol = "";
                    isequal = false;
                }
                lbl.Text = formula_front + formula_symbol + formula_value;
                res.Text = result.ToString();
            }
        }
        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
            
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down.
            if (e.ButtonState == MouseButtonState.Pressed) this.DragMove();
        }

    }
}
