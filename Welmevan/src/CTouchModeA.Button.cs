/*
 * Hosts image radio buttons under LayoutRoot and reports the chosen one through a direct routed
 * event. After load, the three named buttons send their Checked events to one handler. That
 * handler caches the button's Id in m_currentOptionId and raises OptionSelectedChanged with it.
 * OptionID reads and writes the choice by walking the buttons in LayoutRoot, and keeps the same
 * cache current.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Welmevan
{
    /// <summary>
    /// CTouchModeA.xaml 的交互逻辑
    /// </summary>
    public partial class CTouchModeA : UserControl
    {
        /// <summary>
        /// Listeners attach through AddHandler, and with the Direct strategy only handlers on this
        /// control receive the event.
        /// </summary>
        public event RoutedOptionChangeHandler OptionSelectedChanged
        {
            add { AddHandler(OptionSelectedEvent, value); }
            remove { RemoveHandler(OptionSelectedEvent, value); }
        }

        public CTouchModeA()
        {
            InitializeComponent();
        }

        void RaiseOptionSelectedChangeEvent()
        {
            TsmOptionEventArg args = new TsmOptionEventArg(m_currentOptionId);
            args.RoutedEvent = CTouchModeA.OptionSelectedEvent;
            args.Source = this;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Checked fires when a button becomes checked, so the Id is normally updated here; if
        /// IsChecked is not true, the event still fires, carrying the previously cached Id.
        /// </summary>
        private void ChildButtonClicked(object sender, RoutedEventArgs e)
        {
            Components.ImgRadioBtn radioSender = sender as Components.ImgRadioBtn;
            if (radioSender.IsChecked == true)
            {
                m_currentOptionId = radioSender.Id;
            }
            RaiseOptionSelectedChangeEvent();
        }

        int m_currentOptionId = 0;
        public static readonly RoutedEvent OptionSelectedEvent =
           EventManager.RegisterRoutedEvent("OptionSelectedChanged",
               RoutingStrategy.Direct,
               typeof(RoutedOptionChangeHandler),
               typeof(CTouchModeA));

        /// <summary>
        /// Once these handlers are attached, setting OptionID to a button that was unchecked fires
        /// Checked, so OptionSelectedChanged is raised as well.
        /// </summary>
        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            RadioTouch.Checked += ChildButtonClicked;
            RadioGlove.Checked += ChildButtonClicked;
            RadioPen.Checked += ChildButtonClicked;
        }

        /// <summary>
        /// The first checked button wins; if none is checked, the last cached Id is returned, which
        /// is 0 before any choice.
        /// </summary>
        int GetOptionId()
        {
            foreach (Components.ImgRadioBtn RadioSender in UIOp.GetVisualChildren<Components.ImgRadioBtn>(LayoutRoot))
            {
                if (RadioSender.IsChecked == true)
                {
                    m_currentOptionId = RadioSender.Id;
                    break;
                }
            }
            return m_currentOptionId;
        }

        /// <summary>
        /// Only the first button whose Id matches is checked; an Id with no matching button leaves
        /// both the buttons and the cache unchanged.
        /// </summary>
        void SetOptionId(int newId)
        {
            foreach (Components.ImgRadioBtn RadioSender in UIOp.GetVisualChildren<Components.ImgRadioBtn>(LayoutRoot))
            {
                if (RadioSender.Id == newId)
                {
                    RadioSender.IsChecked = true;
                    m_currentOptionId = newId;
                    break;
                }
            }
        }

        public int OptionID
        {
            get { return GetOptionId(); }
            set { SetOptionId(value); }
        }

        /// <summary>
        /// Shows or collapses every button whose Id equals targetUI, not just the first; collapsed
        /// buttons take no layout space.
        /// </summary>
        public void Enable(int targetUI, Boolean enable)
        {
            foreach (Components.ImgRadioBtn RadioSender in UIOp.GetVisualChildren<Components.ImgRadioBtn>(LayoutRoot))
            {
                if (RadioSender.Id == targetUI)
                {
                    RadioSender.Visibility = enable ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }
}
