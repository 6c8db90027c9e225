/*
 * Toggles a night-mode flag on each run: reads "isEnable" from the executable's appSettings and
 * inverts it. It passes the inverted value with strength 0.7 to the native SetNightMode, then
 * saves it back so the next run flips it again. The brightness helpers query WMI monitor classes
 * on their own and share no state with Main.
 */
using System;
using System.Management;
using EyePro.Utils;
using System.Runtime.InteropServices;

namespace EyePro;

internal class Program
{
    /// <summary>
    /// The Cdecl calling convention must match the native export; the 0.8 default applies only when
    /// a caller omits the second argument.
    /// </summary>
    [DllImport("Personalize.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetNightMode(bool enable, float value = 0.8f);
    
    static void Main(string[] args)
    {
        string? onOff = ConfigUtils.ReadConfig("isEnable");
    
        // 检查onOff是否为空，并尝试将其转换为布尔值
        if (onOff != null && bool.TryParse(onOff, out bool isEnable))
        {
            // 反转isEnable的值
            isEnable = !isEnable;
    
            // 调用夜间模式设置方法
            SetNightMode(isEnable, 0.7f);
    
            // 输出夜间模式的当前状态
            Console.WriteLine("夜间模式已设置为: " + (isEnable ? "开启" : "关闭"));
            
            // Saving happens after the native call, so an exception from SetNightMode leaves the
            // stored flag unchanged.
            ConfigUtils.SaveConfig("isEnable", isEnable.ToString());
            
            Console.WriteLine($"配置文件已更新: isEnable = {isEnable}");
        }
        else
        {
            // Reached when the key is absent or its text is not "true"/"false" in any letter case;
            // for example "1" fails TryParse.
            Console.WriteLine("无法读取配置或配置格式错误");
        }
    }

    
    // 获取当前亮度
    static int GetBrightness()
    {
        try
        {
            ManagementScope scope = new ManagementScope(@"root\WMI");
            SelectQuery query = new SelectQuery("SELECT * FROM WmiMonitorBrightness");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    // Returns the first monitor's brightness; with no instances, the loop ends and
                    // the method falls through to -1.
                    return Convert.ToInt32(obj["CurrentBrightness"]);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("无法获取亮度: " + ex.Message);
        }
        return -1;
    }

    // 设置亮度
    static void SetBrightness(int brightness)
    {
        try
        {
            ManagementScope scope = new ManagementScope(@"root\WMI");
            SelectQuery query = new SelectQuery("SELECT * FROM WmiMonitorBrightnessMethods");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    // The arguments are a timeout of 1 and the brightness; the break limits the
                    // change to the first instance.
                    obj.InvokeMethod("WmiSetBrightness", new object[] { 1, brightness });
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("无法设置亮度: " + ex.Message);
        }
    }
}
