/*
 * This page registers a deposit: it collects a date, a time, an amount, a folio and a photo of the
 * proof, then mails them with the photo attached. Constants.OPEN_PAGE is a shared flag that the
 * button, tap and back handlers check and set so that only one popup or picker action starts at a
 * time, and their finally blocks or callbacks clear it again. The date and time are held twice: in
 * the visible entries and in the hidden fDateSelect and fTimeSelect, which validation and the mail
 * body read. The photo is taken with the camera or picked from the gallery through the slCapture
 * panel. Either way it lands in PhotoImage.Source, which the send handler turns back into a stream
 * for the attachment. The mail recipient is chosen from configuration by the user's BE_Owner_ID,
 * and Smpt_Deposit is the fallback.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions.Abstractions;

using Melretix.AppCode;
using Melretix.Services;
using Melretix.Utils;
using Melretix.Models;

namespace Melretix.Views.ContentViews
{
    /// <summary>
    /// Designates the class as a XAML file.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterDeposit : ContentPage
    {
        private ApiService apiService;
        private DialogService dialogService;
        private NavigationService navigationService;
        /// <summary>
        /// Alternates between 1 and 2 in photoImage_PropertyChanged. A value of 1 means the next
        /// IsLoading change is treated as the start of a load.
        /// </summary>
        int isLoading = 1;
        /// <summary>
        /// Set to the Base64 text of the file behind the taken or picked photo, and emptied
        /// whenever capturing or selecting fails.
        /// </summary>
        string strImageString;

        /// <summary>
        /// BindingContext is the page itself, so XAML bindings such as IsBusy resolve against it.
        /// IsBusy stays true until OnAppearing has filled the controls.
        /// </summary>
        public RegisterDeposit()
        {
            InitializeComponent();
            BindingContext = this;
            IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        /// <summary>
        /// Runs on every appearance, so coming back to the page resets the date and time entries to
        /// the current moment. The amount, folio and photo are not reset here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await InitializeControls();

            IsBusy = false;
        }

        private async Task InitializeControls()
        {
            lblRegister.Text = Dictionary.LABEL_REGISTER_VALUE;
            lblDepositData.Text = Dictionary.LABEL_DEPOSIT_DATA_VALUE;
            lblDate.Text = $"{Dictionary.LABEL_DATE_VALUE}:";
            etyDate.Placeholder = Dictionary.LABEL_DEPOSIT_DATE_VALUE;
            lblTime.Text = $"{Dictionary.LABEL_TIME_VALUE}:";
            etyTime.Placeholder = Dictionary.LABEL_DEPOSIT_TIME_VALUE;
            lblAmount.Text = $"{Dictionary.LABEL_AMOUNT_VALUE}:";
            etyAmount.Placeholder = Dictionary.LABEL_ENTER_AMOUNT_VALUE;
            lblFolio.Text = $"{Dictionary.LABEL_FOLIO_VALUE}:";
            etyFolio.Placeholder = Dictionary.LABEL_ENTER_FOLIO_VALUE;
            lblCom.Text = $"{Dictionary.LABEL_PROOF_VALUE}:";
            etyCaptureImage.Placeholder = Dictionary.LABEL_CAPTURE_PROOF_VALUE;
            btnApply.Text = Dictionary.LABEL_BUTTON_SEND_VALUE;
            btnCapture.Text = Dictionary.LABEL_BUTTON_CAPTURE_DEPOSIT_VALUE;
            btnSelect.Text = Dictionary.LABEL_BUTTON_SELECT_DEPOSIT_VALUE;

            // The day is zero-padded and the month is the first three letters of the current
            // culture's month name (all of it when shorter) in upper case. The hidden fDateSelect
            // keeps the same text that validation and the mail read.
            etyDate.Text = fDateSelect.Text = $"{(DateTime.Now.Day >= 10 ? $"{DateTime.Now.Day}" : $"0{DateTime.Now.Day}")}/" +
                $"{string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month).Take(3)).ToUpper()}" +
                $"/{DateTime.Now.Year}";

            // "hh:mm tt" gives a 12-hour clock with the AM/PM designator of Constants.cultureInfo,
            // so 14:05 becomes "02:05" followed by that culture's afternoon designator.
            etyTime.Text = fTimeSelect.Text = DateTime.Now.ToString("hh:mm tt", Constants.cultureInfo);
            // Setting the picker's Time raises time_PropertyChanged, which rewrites the same two
            // text fields from the picker value.
            time.Time = DateTime.Now.TimeOfDay;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Runs whenever the page is hidden. This also covers the success path, which sets
            // ACTUAL_PAGE to "RegisterDeposit" just before it navigates away.
            Constants.ACTUAL_PAGE = "MainPage";
        }

        /// <summary>
        /// The whole send is guarded by OPEN_PAGE, so a second tap while a send or another popup is
        /// in progress is ignored. The finally block clears the flag on every path, including
        /// validation failures.
        /// </summary>
        private async void btnApply_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    try
                    {
                        #region VALIDACIONES
                        // The checks run in order, and only the first failing one shows its popup;
                        // nothing is sent in that case. The photo check only tests that
                        // PhotoImage.Source is set, not the Base64 field.
                        if (string.IsNullOrEmpty(fDateSelect.Text))
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_DATE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else if (string.IsNullOrEmpty(fTimeSelect.Text))
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_TIME_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else if (string.IsNullOrEmpty(etyAmount.Text))
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else if (string.IsNullOrEmpty(etyFolio.Text))
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_FOLIO_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else if (PhotoImage.Source == null)
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PROOF_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else if (Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo) <= Decimal.Zero)
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_ZERO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        else
                        {
                            #endregion

                            #region ENVIAR MAIL
                            // IsBusy is raised only after validation passes, so error popups from
                            // the checks appear without the busy indicator.
                            IsBusy = true;

                            var strClientName = UserConf.NewClientInfo.Client_Info.Client_Alias.ToString();
                            var strClient_Bank_Reference = UserConf.NewClientInfo.Client_Info.Client_Bank_Reference.ToString();
                            // The capture and select handlers set the source with
                            // ImageSource.FromStream, which produces a StreamImageSource. Any
                            // other kind of source would make this cast throw and go to the catch
                            // below.
                            Stream stream = await StreamExtensions.GetStreamFromImageSourceAsync((StreamImageSource)PhotoImage.Source, new System.Threading.CancellationToken());

                            string strSubject = Dictionary.LABEL_REGISTER_EMAIL_TITLE_VALUE;
                            string strFrom = UserConf.Smpt_User.Applicative_Value;
                            string strPassword = UserConf.Smpt_Pass.Applicative_Value;

                            string strTo = String.Empty;
                            // The configured value holds entries of the form id:address separated
                            // by '|'. For example, with "7:x|9:y" and a BE_Owner_ID of 9, the
                            // split gives "7:x" and "9:y", the second matches, and strTo becomes
                            // "y". Entries without ':' are skipped, and an id that is not numeric
                            // makes Convert.ToInt32 throw into the catch.
                            if(UserConf.Smpt_Deposit_By_BeOwnerID.Applicative_Value.Contains('|'))
                            {
                                foreach(var customer in UserConf.Smpt_Deposit_By_BeOwnerID.Applicative_Value.Split('|'))
                                {
                                    if(customer.Contains(':'))
                                    {
                                        var strCustomer = customer.Split(':');
                                        if(UserConf.UserInfo.BE_Owner_ID.Equals(Convert.ToInt32(strCustomer[0])))
                                        {
                                            strTo = strCustomer[1].ToString();
                                            break;
                                        }
                                    }
                                }
                            }
                            else if(UserConf.Smpt_Deposit_By_BeOwnerID.Applicative_Value.Contains(':'))
                            {
                                var strCustomer = UserConf.Smpt_Deposit_By_BeOwnerID.Applicative_Value.Split(':');
                                if (UserConf.UserInfo.BE_Owner_ID.Equals (Convert.ToInt32(strCustomer [0]))) 
                                {
                                    strTo = strCustomer [1];
                                }
                            }
                            else
                            {
                                strTo = UserConf.Smpt_Deposit.Applicative_Value;
                            }

                            // Covers a list in which no entry matched this owner, so a recipient
                            // is always taken from Smpt_Deposit when the lookup finds none.
                            if (string.IsNullOrEmpty (strTo)) 
                            {
                                strTo = UserConf.Smpt_Deposit.Applicative_Value;
                            }

                            // Each line pairs a dictionary label with a value, and the company
                            // name is fetched from the API while the body is built. The amount is
                            // written with a literal "$" before the typed text.
                            string strMensaje = $"{Dictionary.LABEL_REGISTER_EMAIL_TITLE_VALUE.ToUpper()}\n\n" +
                                $"{Dictionary.LABEL_COMPANY_VALUE}: {await apiService.GetCompanyName()}\n" +
                                $"{Dictionary.LABEL_USER_VALUE}: {UserConf.Login}\n" +
                                $"{Dictionary.LABEL_CLIENT_VALUE}: {strClientName}\n" +
                                $"{Dictionary.LABEL_BANK_REFERENCE_VALUE}: {strClient_Bank_Reference}\n" +
                                $"{Dictionary.LABEL_DEPOSIT_DATE_EMAIL_VALUE}: {fDateSelect.Text}\n" +
                                $"{Dictionary.LABEL_DEPOSIT_TIME_EMAIL_VALUE}: {fTimeSelect.Text}\n" +
                                $"{Dictionary.LABEL_AMOUNT_VALUE}: ${etyAmount.Text}\n" +
                                $"{Dictionary.LABEL_FOLIO_VALUE}: {etyFolio.Text}\n\n";

                            // Task.Run with a lambda that returns a Task unwraps it, so this await
                            // waits for sendMessage to finish. Success is then read from
                            // Constants.IsMailSent rather than from the returned value.
                            await Task.Run(() => {
                                return SMTP_MailMessage.sendMessage(strFrom, strPassword, strTo, strSubject, strMensaje, stream, "image");
                            });
                            #endregion

                            #region DISPLAY SUCCESS MAIL
                            if(Convert.ToBoolean(Constants.IsMailSent))
                            {
                                Constants.ACTUAL_PAGE = "RegisterDeposit";
                                await dialogService.ShowAlertPopup(Dictionary.DEPOSIT_POPUP_SUCCESS_VALUE, Dictionary.LABEL_SUCCESS_EMAIL_VALUE, "Ok");
                                await navigationService.Navigate("MainPage", null);
                            }
                            else
                                await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");

                            // The amount, folio and photo are cleared whether or not the mail went
                            // out, so a failed send requires the proof to be taken again. The date
                            // and time are kept.
                            etyFolio.Text = etyAmount.Text = string.Empty;
                            slCaptureImage.IsVisible = true;
                            slImage.IsVisible = false;
                            PhotoImage.Source = null;
                            #endregion
                        }
                    }
                    #region MANEJO DE ERRORES EN CUENTAS (ENVIAR MAIL)
                    catch (Exception ex)
                    {
                        // With Deposit_Debug_Mode set to "1", the exception text is mailed to a
                        // fixed debug recipient using the same SMTP account. If that send itself
                        // throws, the popup below is skipped, but the finally block still runs.
                        if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                        {
                            var strEmailSMTP = UserConf.Smpt_User.Applicative_Value;
                            var strPasswordSMTP = UserConf.Smpt_Pass.Applicative_Value;
                            var strSubject = $"Error en envio de registro de deposito {Constants.PLATFORM}";
                            var strMesageError = ex.ToString();
                            await SMTP_MailMessage.sendMessage(strEmailSMTP, strPasswordSMTP, "debug@errors.example", strSubject, strMesageError, null, null);
                        }

                        await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                    }
                    #endregion
                }
                finally
                {
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Takes the proof photo with the camera. It is reached from the slCapture panel, and the
        /// finally block always hides that panel again and shows the data view.
        /// </summary>
        private async void btnCapture_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!Constants.OPEN_PAGE)
                {
                    Constants.OPEN_PAGE = true;

                    // The media plugin is initialized before its capability flags are read, and
                    // again on every tap.
                    await CrossMedia.Current.Initialize();

                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_CAMERA_VALUE,
                            Dictionary.LABEL_ERROR_VALUE, "Error");
                    else
                    {
                        // The two statuses are only read here. When either is not Granted, nothing
                        // else happens besides the finally block returning to the data view.
                        PermissionStatus statusCamera = await Permissions.CheckPermissions(Permission.Camera);
                        PermissionStatus statusStorage = await Permissions.CheckPermissions(Permission.Storage);

                        if (statusCamera.Equals(PermissionStatus.Granted) && statusStorage.Equals(PermissionStatus.Granted))
                        {
                            // The photo is taken inside a queued callback that is not awaited. The
                            // finally block below runs first: it hides the Capturar/Seleccionar
                            // panel and clears OPEN_PAGE while the camera is still open. Errors
                            // inside the callback are handled by its own catch, which shows the
                            // same photo-error popup as the outer one.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                try
                                {
                                    // "large" maps to Large and "medium" to Medium, and any other
                                    // configured value, including an empty one, falls to Small.
                                    var size = UserConf.Image_Deposit_Size.Applicative_Value.ToString() == "large" ? PhotoSize.Large
                                        : UserConf.Image_Deposit_Size.Applicative_Value.ToString() == "medium" ? PhotoSize.Medium : PhotoSize.Small;
                                    var image = await CrossMedia.Current.TakePhotoAsync(
                                        new StoreCameraMediaOptions
                                        {
                                            SaveToAlbum = true,
                                            PhotoSize = size
                                        });
                                        // The plugin returns null when no photo is taken, for
                                        // example when the camera is dismissed, and the current
                                        // photo and panels are then left as they were.
                                        if (image != null)
                                        {
                                            // The whole file at image.Path is read into one array
                                            // sized from its length, and then Base64-encoded into
                                            // strImageString.
                                            using (FileStream fs = new System.IO.FileStream(image.Path, FileMode.Open, FileAccess.Read))
                                            {
                                                byte[] data = new byte[fs.Length];
                                                fs.Read(data, 0, Convert.ToInt32(fs.Length));
                                                fs.Close();

                                                strImageString = Convert.ToBase64String(data);
                                            }

                                            // The factory calls image.GetStream each time the
                                            // image needs its data. This is the source that
                                            // btnApply_Clicked later casts and reads for the
                                            // attachment.
                                            PhotoImage.Source = ImageSource.FromStream(() => { return image.GetStream(); });
                                            // Hides the "capture proof" placeholder and shows the
                                            // preview. Tapping the preview later asks whether to
                                            // replace it.
                                            slCaptureImage.IsVisible = false;
                                            slImage.IsVisible = true;
                                        }
                                }
                                catch (Exception error)
                                {
                                    strImageString = string.Empty;
                                    if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                                    {
                                        var strEmailSMTP = UserConf.Smpt_User.Applicative_Value;
                                        var strPasswordSMTP = UserConf.Smpt_Pass.Applicative_Value;
                                        var strSubject = $"Error en captura de imagen para registro de deposito {Constants.PLATFORM}";
                                        var strMesageError = error.ToString();
                                        await SMTP_MailMessage.sendMessage(strEmailSMTP, strPasswordSMTP, "debug@errors.example", strSubject, strMesageError, null, null);
                                    }

                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE,
                                        Dictionary.LABEL_ERROR_VALUE, "Error");
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception error)
            {
                strImageString = string.Empty;

                if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                {
                    var strEmailSMTP = UserConf.Smpt_User.Applicative_Value;
                    var strPasswordSMTP = UserConf.Smpt_Pass.Applicative_Value;
                    var strSubject = $"Error en seleccion de imagen para registro de deposito {Constants.PLATFORM}";
                    var strMesageError = error.ToString();
                    await SMTP_MailMessage.sendMessage(strEmailSMTP, strPasswordSMTP, "debug@errors.example", strSubject, strMesageError, null, null);
                }

                await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE,
                    Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                // Runs before the queued camera callback finishes, so the data view is already
                // back by the time the photo arrives.
                svData.IsVisible = true;
                slCapture.IsVisible = false;
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// Works the same way as btnCapture_Clicked but picks an existing photo from the gallery.
        /// It needs only the storage permission and does not save to an album.
        /// </summary>
        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!Constants.OPEN_PAGE)
                {
                    Constants.OPEN_PAGE = true;

                    await CrossMedia.Current.Initialize();

                    if (!CrossMedia.Current.IsPickPhotoSupported)
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_PHOTO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                    else
                    {
                        PermissionStatus statusStorage = await Permissions.CheckPermissions(Permission.Storage);

                        if (statusStorage.Equals(PermissionStatus.Granted))
                        {
                            // As with the camera, this callback is queued and not awaited, so the
                            // finally block below restores the data view and clears OPEN_PAGE
                            // while the picker is still open.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                try
                                {
                                    var size = UserConf.Image_Deposit_Size.Applicative_Value.ToString() == "large" ? PhotoSize.Large
                                        : UserConf.Image_Deposit_Size.Applicative_Value.ToString() == "medium" ? PhotoSize.Medium : PhotoSize.Small;
     
                                    var image = await CrossMedia.Current.PickPhotoAsync(
                                        new PickMediaOptions
                                        {
                                            PhotoSize = size
                                        });
                                        if (image != null)
                                        {
                                            using (FileStream fs = new System.IO.FileStream(image.Path, FileMode.Open, FileAccess.Read))
                                            {
                                                byte[] data = new byte[fs.Length];
                                                fs.Read(data, 0, Convert.ToInt32(fs.Length));
                                                fs.Close();

                                                strImageString = Convert.ToBase64String(data);
                                            }

                                            PhotoImage.Source = ImageSource.FromStream(() => { return image.GetStream(); }); 
                                            slCaptureImage.IsVisible = false;
                                            slImage.IsVisible = true;
                                        }
                                }
                                catch (Exception error)
                                {
                                    strImageString = string.Empty;
                                    if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                                    {
                                        var strEmailSMTP = UserConf.Smpt_User.Applicative_Value;
                                        var strPasswordSMTP = UserConf.Smpt_Pass.Applicative_Value;
                                        var strSubject = $"Error en seleccion de imagen para registro de deposito {Constants.PLATFORM}";
                                        var strMesageError = error.ToString();
                                        await SMTP_MailMessage.sendMessage(strEmailSMTP, strPasswordSMTP, "debug@errors.example", strSubject, strMesageError, null, null);
                                    }

                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE,
                                        Dictionary.LABEL_ERROR_VALUE, "Error");
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception error)
            {
                strImageString = string.Empty;

                if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                {
                    var strEmailSMTP = UserConf.Smpt_User.Applicative_Value;
                    var strPasswordSMTP = UserConf.Smpt_Pass.Applicative_Value;
                    var strSubject = $"Error en seleccion de imagen para registro de deposito {Constants.PLATFORM}";
                    var strMesageError = error.ToString();
                    await SMTP_MailMessage.sendMessage(strEmailSMTP, strPasswordSMTP, "debug@errors.example", strSubject, strMesageError, null, null);
                }

                await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE,
                    Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                svData.IsVisible = true;
                slCapture.IsVisible = false;
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// Swaps the data view for the Capturar/Seleccionar panel. OPEN_PAGE is set and then
        /// cleared in finally, so it only blocks other handlers during this synchronous swap.
        /// </summary>
        private async void slCaptureImage_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (!Constants.OPEN_PAGE)
                {
                    Constants.OPEN_PAGE = true;

                    svData.IsVisible = false;
                    slCapture.IsVisible = true;
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// Asks whether to replace the current proof. A yes answer reuses the placeholder's tap
        /// handler with null arguments to open the capture panel.
        /// </summary>
        private async void slImage_Tapped(object sender, EventArgs e)
        {
            var answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_DEPOSITS_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);
            if (answer)
                slCaptureImage_Tapped(null, null);
        }

        /// <summary>
        /// Treats IsLoading changes as start/end pairs. The first change, with isLoading at 1, sets
        /// IsBusy and moves the counter to 2. The second clears IsBusy, moves the counter to 3, and
        /// it wraps back to 1.
        /// </summary>
        private void photoImage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsLoading"))
            {
                if (isLoading.Equals(1))
                {
                    IsBusy = true;
                }
                else
                {
                    IsBusy = false;
                }

                isLoading += 1;
                if (isLoading > 2)
                    isLoading = 1;
            }
        }

        #region DATE PICKER
        /// <summary>
        /// Focus opens the platform date picker. OPEN_PAGE is only held around the call itself, not
        /// while the picker is open.
        /// </summary>
        private void slDate_Tapped(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                date.Focus();
                Constants.OPEN_PAGE = false;
            }
        }

        private async void date_DateSelected(object sender, DateChangedEventArgs e)
        {
            try
            {
                // Builds the same text as the initial date: a two-digit day, the first three
                // letters of the current culture's month name (all of it when shorter) in upper
                // case, and the year. For example, day 5 in March under English gives "05/MAR/"
                // plus the four-digit year.
                var strMonth = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Date.Month).Take(3)).ToUpper();
                etyDate.Text = $"{(date.Date.Day < 10 ? $"0{date.Date.Day}" : $"{date.Date.Day}")}/{strMonth}/{date.Date.Year}";
                // Keeps the hidden copy that validation and the mail read in step with the visible
                // entry.
                fDateSelect.Text = etyDate.Text;
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
        #endregion

        #region TIME PICKER
        /// <summary>
        /// Opens the platform time picker in the same way as slDate_Tapped, holding OPEN_PAGE only
        /// during the Focus call.
        /// </summary>
        private void slTime_Tapped(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                time.Focus();
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// Runs for every property change on the picker, not just Time, and each time it rebuilds
        /// the text from time.Time. The TimeSpan text, such as "14:05:00", is parsed as a time of
        /// day and then reformatted to the 12-hour "hh:mm tt" form, such as "02:05" with the PM
        /// designator.
        /// </summary>
        private void time_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            etyTime.Text = fTimeSelect.Text = Convert.ToDateTime(time.Time.ToString()).ToString("hh:mm tt", Constants.cultureInfo);
        }
        #endregion

        /// <summary>
        /// Reformats a positive amount to two decimals with Constants.cultureInfo, so "12.5"
        /// becomes "12.50". Empty text, "0.00", zero, negative values and text that is not a number
        /// are left as typed.
        /// </summary>
        private void etyAmount_Completed(object sender, EventArgs e)
        {
            double amount = 0;

            if (!string.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out amount);

            // The format "0.00" has no group separator. So when Constants.cultureInfo uses ',' for
            // groups and '.' for decimals, "1,234.5" becomes "1234.50".
            if (amount > 0)
                etyAmount.Text = amount.ToString("0.00", Constants.cultureInfo);
        }

        /// <summary>
        /// Applies the same rule as etyAmount_Completed, so the amount is formatted whether the
        /// user confirms the entry or simply leaves the field.
        /// </summary>
        private void etyAmount_Unfocused(object sender, FocusEventArgs e)
        {
            double amount = 0;

            if (!string.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out amount);

            if (amount > 0)
                etyAmount.Text = amount.ToString("0.00", Constants.cultureInfo);
        }

        /// <summary>
        /// Always returns true, so the hardware back button never pops the page by itself. Instead,
        /// a queued question popup asks first, and a yes answer calls Navigate with an empty page
        /// name.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The flag is set inside the queued callback, so it stays set for as long as
                    // the question popup is open and is cleared once the answer has been handled.
                    Constants.OPEN_PAGE = true;
                    var answerClose = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (answerClose)
                        await navigationService.Navigate("", null);
                    Constants.OPEN_PAGE = false;

                });
            }
            return true;
        }
    }
}
