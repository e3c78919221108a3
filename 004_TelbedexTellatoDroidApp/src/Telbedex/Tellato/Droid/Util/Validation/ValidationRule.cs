using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.Util.Validation
{
    /// <summary>
    /// A rule a field of a form must follow, with the message shown when it does not.
    /// </summary>
    public abstract class ValidationRule
    {
        public string ErrorMessage { get; protected set; }

        public abstract View View { get; }

        /// <summary>
        /// Checks the field, and shows the message under it, or clears it, in the field's label.
        /// </summary>
        public abstract bool Valid();
    }

    public class ValidationRule<TView> : ValidationRule where TView : View
    {
        private readonly TView view;
        private readonly TextInputLayout label;
        private readonly Func<TView, bool> rule;

        public ValidationRule(TView view, TextInputLayout label, Func<TView, bool> rule, string errorMessage)
        {
            this.view = view;
            this.label = label;
            this.rule = rule;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// The required-field rule: the message names the field, e.g. "É obrigatório informar o seu telefone."
        /// </summary>
        public ValidationRule(TView view, TextInputLayout label, Func<TView, bool> rule, string fieldName, TipoCampo genero)
            : this(view, label, rule, $"É obrigatório informar {(genero == TipoCampo.Feminino ? "a sua" : "o seu")} {fieldName.ToLowerInvariant()}.")
        {
        }

        public override View View => view;

        public override bool Valid()
        {
            var valido = rule(view);
            if (label != null)
            {
                label.ErrorEnabled = !valido;
                label.Error = valido ? null : ErrorMessage;
            }
            return valido;
        }
    }

    public static class ValidationHelper
    {
        /// <summary>
        /// An invalid result shows its message to the user.
        /// </summary>
        public static void Validate(bool valid, string message)
        {
            if (!valid)
                message.ToastShow(ToastLength.Long);
        }
    }

    public static class ValidationRulesExtensions
    {
        /// <summary>
        /// Checks the rules of one field in order, stopping at the first that fails.
        /// </summary>
        public static void ValidateView(this ICollection<ValidationRule> rules, EditText view)
        {
            foreach (var rule in rules.Where(r => r.View == view))
                if (!rule.Valid())
                    return;
        }
    }
}
