using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Welmevan
{
    static class UIOp
    {
        /// <summary>
        /// Every descendant of parent in the visual tree that is a T, depth first.
        /// </summary>
        public static IEnumerable<T> GetVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T descendant in GetVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
