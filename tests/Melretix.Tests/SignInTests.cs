/*
 * Checks sign-in, sign-out, the remembered session and menu navigation, each in its own
 * AppSession. A wrong password leaves the login page under the service's error popup, and the
 * right one opens the home page showing the user. A remembered session is written to the session's
 * settings file without the password and signs in by itself after Restart. Menu entries are picked
 * by index: 9 opens the profile, 6 the reports and 0 goes home.
 */
using System.IO;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class SignInTests
    {
        [Fact]
        public void Right_password_opens_the_home_page_and_a_wrong_one_shows_the_service_error()
        {
            using (var session = new AppSession())
            {
                var shown = session.SignIn("tienda1", "0000");
                Assert.StartsWith("== AlertDialog (popup over LoginPage) ==", shown);
                Assert.Contains("Error # 14\n    Usuario o contraseña incorrectos", shown);

                // fSuccess closes the error popup so the login form can be used again.
                session.Do("tap fSuccess");
                shown = session.SignIn("tienda1", "1234");
                Assert.StartsWith("== MainPage", shown);
                Assert.Contains("[lblUser] Label: tienda1", shown);
            }
        }

        [Fact]
        public void Sign_out_from_the_menu_goes_back_to_the_login_page()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("menu", "tap btnLogout");
                Assert.StartsWith("== QuestionDialog", shown);

                shown = session.Do("tap fSuccess");
                Assert.StartsWith("== LoginPage ==", shown);
            }
        }

        [Fact]
        public void A_saved_session_signs_in_by_itself_on_the_next_start()
        {
            using (var session = new AppSession())
            {
                // The remember switch is set before signing in so that the session gets saved.
                session.Do("tap swRememberSession");
                session.SignIn();
                // The saved settings must not hold the password as typed.
                Assert.DoesNotContain("1234", File.ReadAllText(Path.Combine(session.Folder, "settings.json")));

                var shown = session.Restart();
                Assert.StartsWith("== MainPage", shown);
                Assert.Contains("[lblUser] Label: tienda1", shown);
            }
        }

        [Fact]
        public void The_menu_opens_the_profile_and_Inicio_goes_home_from_a_report()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("menu", "pick listView 9");
                Assert.StartsWith("== ProfilePage", shown);
                Assert.Contains("[lblCompany] Label: Distribuidora del Norte S.A. de C.V.", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnBalance", "menu", "pick listView 0");
                Assert.StartsWith("== MainPage", shown);
            }
        }
    }
}
