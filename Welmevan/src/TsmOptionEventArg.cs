using System.Windows;

namespace Welmevan
{
    public delegate void RoutedOptionChangeHandler(object sender, TsmOptionEventArg e);

    /// <summary>
    /// Carries the id of the touch mode chosen in CTouchModeA.
    /// </summary>
    public class TsmOptionEventArg : RoutedEventArgs
    {
        public TsmOptionEventArg(int optionId)
        {
            OptionID = optionId;
        }

        public int OptionID { get; private set; }
    }
}
