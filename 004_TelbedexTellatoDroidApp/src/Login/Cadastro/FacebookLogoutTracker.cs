/*
 * Raises OnLoggedOut only when the Facebook access token goes from a non-empty value to null or
 * empty, and ignores every other token change.
 */
using System;
using Android.Content;
using Xamarin.Facebook;

namespace Telbedex.Tellato.Droid.App.Login.Cadastro
{

    public class FacebookLogoutTracker: AccessTokenTracker
    {
        public event EventHandler OnLoggedOut;

        protected override void OnCurrentAccessTokenChanged(AccessToken oldAccessToken, AccessToken currentAccessToken)
        {
            // Example: an old token "abc" followed by a null current token fires the event, while
            // an old null token followed by "abc" does not.
            if (oldAccessToken != null && !string.IsNullOrEmpty(oldAccessToken.Token))
            {
                if (currentAccessToken == null || string.IsNullOrEmpty(currentAccessToken.Token))
                {
                    OnLoggedOut?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
