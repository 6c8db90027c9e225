/*
 * Defines event argument classes that carry one or two values, and a static event,
 * GlobalEvent_PenColorChange, that any code can raise with a string message.
 */
using System;

namespace calculator.Events
{
    /// <summary>
    /// CustomEventArgs 带参数和无参数的事件
    /// </summary>
    public class CustomEventArgs<T> : EventArgs
    {
        public T Message { get; set; }

        public CustomEventArgs(T message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// CustomEventArgs 带多参数
    /// </summary>
    public class CustomEventArgs<T, U> : EventArgs
    {
        public T Message { get; set; }
        public U AdditionalData { get; set; }

        public CustomEventArgs(T message, U additionalData)
        {
            Message = message;
            AdditionalData = additionalData;
        }
    }
    public class GlobalEvents
    {
        public static event EventHandler<CustomEventArgs<string>> GlobalEvent_PenColorChange; //画笔颜色切换

        /// <summary>
        /// Wraps the message in CustomEventArgs&lt;string&gt; and calls the subscribers. With none
        /// attached, nothing happens. Handlers stay attached to the static event until removed.
        /// </summary>
        public static void RaiseGlobalEvent_PenColorChange(object sender, string message)
        {
            GlobalEvent_PenColorChange?.Invoke(sender, new CustomEventArgs<string>(message));
        }
    }
}
