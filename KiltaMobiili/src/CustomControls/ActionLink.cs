using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A Label that acts as a link: a tap raises LinkClicked and runs Command.
    /// </summary>
    public class ActionLink : Label
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(ActionLink),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay
            );

        public event EventHandler LinkClicked;

        public ActionLink()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                LinkClicked?.Invoke(this, EventArgs.Empty);
                if (Command != null && Command.CanExecute(null))
                {
                    Command.Execute(null);
                }
            };
            GestureRecognizers.Add(tapGestureRecognizer);
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Shows the text in capitals without changing Text itself, so bindings on Text keep working.
        /// </summary>
        public bool IsUpperCase
        {
            get { return TextTransform == TextTransform.Uppercase; }
            set { TextTransform = value ? TextTransform.Uppercase : TextTransform.Default; }
        }
    }
}
