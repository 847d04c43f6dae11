/*
 * A radio button that carries an integer Id, a text label and two image sources, and exposes the
 * image that matches its current state through Image.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;


namespace Welmevan.Components
{
    public class ImgRadioBtn : RadioButton
    {
        static ImgRadioBtn()
        {
            // Points the default style key at this type, so a theme style keyed to ImgRadioBtn is
            // applied instead of the plain RadioButton look.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImgRadioBtn), new FrameworkPropertyMetadata(typeof(ImgRadioBtn)));
        }

        public static readonly DependencyProperty SelectedImageProperty = DependencyProperty.Register("SelestedImage", typeof(ImageSource), typeof(ImgRadioBtn));
        public static readonly DependencyProperty DeSelectedImageProperty = DependencyProperty.Register("DeSelectedImage", typeof(ImageSource), typeof(ImgRadioBtn));

        public ImageSource SelectedImage
        {
            get { return (ImageSource)GetValue(SelectedImageProperty); }
            set { SetValue(SelectedImageProperty, value); }
        }

        public ImageSource DeSelectedImage
        {
            get { return (ImageSource)(GetValue(DeSelectedImageProperty)); }
            set { SetValue(DeSelectedImageProperty, value); }
        }

        /// <summary>
        /// Computed on each read: a disabled button always gives DeSelectedImage, as does an
        /// enabled one whose IsChecked is false or null; only an enabled, checked button returns
        /// SelectedImage.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                if (this.IsEnabled == false)
                {
                    return DeSelectedImage;
                }else			
                   if (this.IsChecked != true)
                {
                    return DeSelectedImage;
                }
                return SelectedImage;
            }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImgRadioBtn));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Defaults to 0; CTouchModeA matches buttons by this value when reading, setting, showing
        /// or collapsing options.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(ImgRadioBtn), new PropertyMetadata(0));
        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
    }
}
