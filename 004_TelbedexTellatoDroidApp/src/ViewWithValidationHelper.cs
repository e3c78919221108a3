/*
 * Activity base that checks a list of validation rules in the order they were added. Subclasses
 * add rules to ValidationRules, and Valid stops at the first rule that fails, passes its
 * ErrorMessage to ValidationHelper.Validate and returns false. An empty list returns true.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Telbedex.Tellato.Droid.Util.Validation;

namespace Telbedex.Tellato.Droid.App
{
    public abstract class ViewWithValidationHelper : BaseActivity
    {
        protected ICollection<ValidationRule> ValidationRules { get; private set; }
        
        public ViewWithValidationHelper()
        {
            ValidationRules = new List<ValidationRule>();
        }
        
        protected bool Valid()
        {
            bool result = true;

            foreach (ValidationRule validationRule in ValidationRules)
            {
                result = validationRule.Valid();
                
                if (!result)
                {
                    ValidationHelper.Validate(false, validationRule.ErrorMessage);
                    break;
                }
            }

            return result;
        }
    }
}
