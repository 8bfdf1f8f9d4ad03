using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A Label that shows AnimatedText and fades each new text in, unless AnimationDisabled is set.
    /// </summary>
    public class AnimatedLabel : Label
    {
        public static readonly BindableProperty AnimatedTextProperty = BindableProperty.Create(
            propertyName: "AnimatedText",
            returnType: typeof(string),
            declaringType: typeof(AnimatedLabel),
            defaultValue: null,
            propertyChanged: OnAnimatedTextChanged
            );

        public static readonly BindableProperty AnimationDisabledProperty = BindableProperty.Create(
            propertyName: "AnimationDisabled",
            returnType: typeof(bool),
            declaringType: typeof(AnimatedLabel),
            defaultValue: false
            );

        public string AnimatedText
        {
            get { return (string)GetValue(AnimatedTextProperty); }
            set { SetValue(AnimatedTextProperty, value); }
        }

        public bool AnimationDisabled
        {
            get { return (bool)GetValue(AnimationDisabledProperty); }
            set { SetValue(AnimationDisabledProperty, value); }
        }

        /// <summary>
        /// The text is set at once; only its appearance is animated, so the label never shows a
        /// stale text while an animation runs.
        /// </summary>
        static void OnAnimatedTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var label = (AnimatedLabel)bindable;
            label.Text = (string)newValue;
            if (!label.AnimationDisabled && oldValue != null)
            {
                label.Opacity = 0;
                label.FadeTo(1, 500, Easing.CubicIn);
            }
        }
    }
}
