/*
 * Activates a license from an activation code that is a JWT. A click on the activation window's
 * Activate button raises an event handled by ValidateUser, which decodes the token's claims into
 * the static Common fields and asks the CRM client to validate the key. On success it writes those
 * fields into an encrypted file beside the assembly; ReadJsonFile loads that file back into
 * Common. ActivateUser and CheckQouta use the static Client, which only CheckActivationKey
 * assigns, so that must run first in the process. A bearer token for the licensing API is fetched
 * on demand through BearerToken and renewed when it nears expiry.
 */
using Logger;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;
using System.Configuration;
using Newtonsoft.Json;
using log4net;
using PrinoVex.Web.CustomerManagement.Client;
namespace LicenseModule.Classes
{
    /// <summary>
    /// Class to performs the activation code related operations.
    /// </summary>
    public class Activate
    {
        /// <summary>
        /// Prefix put in front of every log entry written by this instance.
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Shared by all instances and by the static members; it is created in the static
        /// constructor, so it is ready before any instance code runs.
        /// </summary>
        public static ILog m_objLogFile;
        /// <summary>
        /// Customer details most recently deserialized from the encrypted file; each read or write
        /// replaces the whole object.
        /// </summary>
        public CustomerDetails Configurationsobj;
        
        /// <summary>
        /// Full path of pad.pcf in the assembly's folder. The file is kept encrypted on disk, so
        /// every access goes through Helper's decrypt or encrypt methods.
        /// </summary>
        private static readonly string JsonPath;

        /// <summary>
        /// Environment handed to the client factory in CheckActivationKey; the constructor sets it
        /// to Live.
        /// </summary>
        public PrinoVex.Web.CustomerManagement.Client.Enums.Environment ServerMode;
        #region Costructor

        /// <summary>
        /// Null until CheckActivationKey builds it. Being static, every instance shares it,
        /// including the domain type that ActivateUser switches to Public.
        /// </summary>
        public static ICRMClient Client = null;
        /// <summary>
        /// Read once from appSettings when the type loads. It is null if the key is missing or the
        /// config cannot be read, and it is sent both to the client and to the auth endpoint.
        /// </summary>
        private static readonly string AppToken;
        /// <summary>
        /// Cached bearer token; it stays empty until AuthenticateApp stores a response value.
        /// </summary>
        private static string _bearerToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="Activate"/> class.
        /// </summary>
        public Activate()
        {
            CLASS_NAME = "Licence Class";
            Configurationsobj = new CustomerDetails();
            ServerMode = PrinoVex.Web.CustomerManagement.Client.Enums.Environment.Live;
            // Subscribes the window events only once per process. This is guarded by
            // Common.Isregister, so later instances skip it and the handlers stay bound to the
            // first instance.
            RegisterEvents();
        }

        static Activate()
        {
            m_objLogFile = LogManager.GetLogger("Licence Class");
            JsonPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\pad.pcf";
            // GetSettingValue reads the configuration of the running executable, so this value
            // depends on that exe's config rather than on this assembly's.
            AppToken = GetSettingValue("AppToken");
            _bearerToken = string.Empty;
        }
        #endregion
        #region Events

        /// <summary>
        /// Registerations the events.
        /// </summary>
        public void RegisterEvents()
        {
            try
            {
                // The flag is shared process-wide. Removing a handler before adding it does
                // nothing unless this same instance's delegate is already attached, so the pair
                // cannot stack duplicates.
                if (Common.Isregister == false)
                {
                    LicenseModule.View.ActivationWindow.EActivateBtnClick -= ValidateUser;
                    LicenseModule.View.ActivationWindow.EActivateBtnClick += ValidateUser;
                    LicenseModule.View.Message.EContinueBtnClick -= ContinueActivation;
                    LicenseModule.View.Message.EContinueBtnClick += ContinueActivation;
                    Common.Isregister = true;
                }
            }
            catch (Exception exception)
            {
                m_objLogFile.Error(CLASS_NAME + "->RegisterEvents()", exception);
            }
        }

        #endregion



        /// <summary>
        /// Runs when Continue is clicked in a Message dialog; CheckQouta reads the flag after its
        /// dialog closes.
        /// </summary>
        private void ContinueActivation()
        {
            try
            {
                Common.IsContinue = true;
            }
            catch (Exception exception)
            {
                m_objLogFile.Error(CLASS_NAME + "->ContinueActivation()", exception);
            }
        }

        #region Regular methods

        /// <summary>
        /// Property for getting and setting the bearer token
        /// </summary>
        public static string BearerToken
        {
            get
            {
                // Renew the token if the bearer token for this client is not already set,
                // OR when the current token holds less than 5 minutes of validity.
                if (string.IsNullOrEmpty(_bearerToken) || IsTokenExpiring())
                    AuthenticateApp();
                // AuthenticateApp assigns _bearerToken as a side effect. If it fails, the previous
                // or empty value is returned unchanged.
                return _bearerToken;
            }
        }
        /// <summary>
        /// check the bearer token for this client is expired or not
        /// </summary>
        private static bool IsTokenExpiring()
        {
            // A token that cannot be read throws, and a non-JWT token leaves token null and throws
            // on ValidTo; both paths are logged and return false, so the cached token keeps being
            // used.
            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                var token = tokenHandler.ReadToken(_bearerToken) as JwtSecurityToken;
                // return true if the current time is less than 5 minutes before the expiry time of the token
                if ((token.ValidTo - DateTime.UtcNow).TotalMinutes < 5)
                    return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Licence Class->IsTokenExpiring()", ex);
            }
            return false;
        }

        /// <summary>
        /// Methos to validate the activation code
        /// </summary>
        /// <param name="ActivationCode"> string activation code as input</param>
        private void ValidateUser(string ActivationCode)
        {
            try
            {
                // Clears any message left from an earlier attempt before this code is checked.
                Common.m_ObjActivationWindow.Validatelabel.Text = "";
                // Null or empty input never reaches the server; only the prompt label is set.
                if (!string.IsNullOrEmpty(ActivationCode))
                {
                    MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> ValidateUser", "Activation Key read successfully");
                    // Calling CheckActivationKey method to validate the activation codeby passing the parameter ActivationCode
                    bool isValidCode = CheckActivationKey(ActivationCode);
                    // To check the activation code is valid or not
                    if (isValidCode == true)
                    {
                        // Common.Status must be set before WriteInJsonFile, because that method
                        // persists the current Common fields, including the status.
                        Common.Status = "Activated";
                        Common.m_ObjActivationWindow.lblactivationstatus.Text = Common.Status;
                        LicenseModule.View.Message objMessageBox = new View.Message();
                        objMessageBox.lblMessage.Text = "Valid Activation Code";
                        objMessageBox.button1.Visible = false;
                        objMessageBox.button2.Text = "OK";
                        // ShowDialog blocks until the user dismisses the message, so the window
                        // closes and the file is written only afterwards.
                        objMessageBox.ShowDialog();
                        Common.m_ObjActivationWindow.Close();
                        // Saves the claims that CheckActivationKey put into Common, so
                        // ReadJsonFile can restore them at a later start.
                        WriteInJsonFile();
                        MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> ValidateUser", "Activation Key is validate successfully");
                    }
                    // If Activation code fails to validate
                    else
                    {
                        // Covers both a token that does not decode and a key the server rejects.
                        Common.m_ObjActivationWindow.Validatelabel.Text = "Invalid Activation Code";
                        Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
                        Common.Status = "Not Activated";
                        Common.m_ObjActivationWindow.lblactivationstatus.Text = Common.Status;
                        LicenseModule.View.Message objMessageBox = new LicenseModule.View.Message();
                        objMessageBox.lblMessage.Text = "Invalid Activation Code";
                        objMessageBox.button1.Visible = false;
                        objMessageBox.button2.Text = "OK";
                        objMessageBox.ShowDialog();
                    }
                }
                // If Activation code does not exist and user clicks on Activate button
                else
                {
                    Common.m_ObjActivationWindow.Validatelabel.Text = "Please enter Activation Code";
                    Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
                }
            }
            // Catch block to catch exceptions
            catch (WebException ex)
            {
                // When the server returned an error body, its text is shown in the window's label;
                // the exception is logged in every case.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            string errorText = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(errorText))
                            {
                                Common.m_ObjActivationWindow.Validatelabel.Text = errorText;
                                Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                    }
                }
                m_objLogFile.Error(CLASS_NAME + "->ValidateUser()", ex);
            }
        }

        /// <summary>
        /// Methos to CheckActiovation Keyr
        /// </summary>
        /// <param name="ActivationCode"> string activation code as input</param>
        public bool CheckActivationKey(string ActivationCode)
        {
            try
            {
                // Only space characters are trimmed, so "  abc " becomes "abc", while tabs or line
                // breaks remain. The trimmed code is what gets stored and sent.
                ActivationCode = ActivationCode.Trim(' ');
                // Null means the text could not be decoded as a JWT.
                IEnumerable<Claim> claims = GetClaimsFromJWTToken(ActivationCode);
                if (claims != null)
                {
                    // First throws when a claim is absent, and long.Parse throws on non-numeric
                    // text; either goes to the catch and yields false. Common fields assigned
                    // before the failing claim keep their new values.
                    Common.OrderNumber = claims.First(claim => claim.Type == "orderNumber").Value;
                    Common.OrderId = long.Parse(claims.First(claim => claim.Type == "orderId").Value);
                    Common.certserialnumber = long.Parse(claims.First(claim => claim.Type == "certserialnumber").Value);
                    Common.ActivationCode = ActivationCode;
                    Common.OrderDetailId = long.Parse(claims.First(claim => claim.Type == "orderDetailsId").Value);
                    Common.ProductId = claims.First(claim => claim.Type == "productId").Value;
                }
                else
                {
                    // The window labels are updated here, so Common.m_ObjActivationWindow must be
                    // assigned before this method runs.
                    Common.m_ObjActivationWindow.Validatelabel.Text = "Invalid Activation Code";
                    Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
                    Common.Status = "Not Activated";
                    Common.m_ObjActivationWindow.lblactivationstatus.Text = Common.Status;
                    return false;
                }
                #region Client nuget
                // Only whether AppToken is present is logged, never its value.
                m_objLogFile.Error(CLASS_NAME + "->CheckActivationKey()+AppToken========>" + (string.IsNullOrEmpty(AppToken) ? "missing" : "set"));

                // Creates the client for the product id taken from the token; a non-numeric
                // productId throws here and the method returns false.
                Client = PrinoVex.Web.CustomerManagement.Client.Factory.CRMClientFactory.GetInstance(ServerMode, long.Parse(Common.ProductId));
                // Validation runs with the Private domain type; ActivateUser later switches the
                // shared client to Public.
                Client.SetDomainType(PrinoVex.Web.CustomerManagement.Client.Enums.DomainType.Private);
                Client.AppToken = AppToken;
                Client.ActivationKey = ActivationCode;
                // Running the async call on a thread-pool thread and blocking on it keeps the
                // continuation off the blocked UI thread. A failure arrives as an
                // AggregateException, which the catch turns into false.
                Task<bool> task = Task.Run(() => Client.ValidateActivationKeyAsync().Result);
                bool resultVal = task.Result;
                return resultVal;
                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->CheckActivationKey()", ex);
                return false;
            }
        }

        /// <summary>
        /// Methos to ActivationcodeValidation
        /// </summary>
        public bool ActivationcodeValidation()
        {
            // Checks only that the stored token's productId claim matches the ProductID app
            // setting; it does not contact the server.
            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                // Reads Common.ActivationCode, so CheckActivationKey or ReadJsonFile must have
                // filled it first. Unparsable text throws and the method returns false.
                var token = tokenHandler.ReadToken(Common.ActivationCode) as JwtSecurityToken;

                // ReadToken yields null after the cast when the token is not a JwtSecurityToken.
                if (token == null)
                {
                    //Invalid Activation Code
                    return false;
                }
                //Validate ProductID number from token
                var productId = long.Parse(token.Claims.FirstOrDefault(claim => claim.Type == "productId")?.Value);
                if (productId != (long)Convert.ToDouble(GetSettingValue("ProductID")))
                {
                    Common.m_ObjActivationWindow.Validatelabel.Text = "Product id not match.";
                    Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->ActivationcodeValidation()", ex);
                return false;
            }
        }


        /// <summary>
        /// Methos to GetDetails
        /// </summary>
        public static string GetSettingValue(string keyName)
        {
            // Null is returned whenever the key cannot be read, since every exception is swallowed
            // below.
            string Setting_Value = null;
            try
            {

                // Opens the configuration of the running executable, not of this library's
                // assembly.
                Configuration appConfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection appSettingsSection = appConfig.GetSection("appSettings");

                KeyValueConfigurationCollection appSettings = null;
                appSettings = appConfig.AppSettings.Settings;
                // An empty appSettings section leaves the result null.
                if (appSettings.Count != 0)
                {
                    // A protected section is decrypted in memory so that its values can be read.
                    if (appSettingsSection.SectionInformation.IsProtected)
                        appSettingsSection.SectionInformation.UnprotectSection();
                    // A missing key gives a null entry; dereferencing Value then throws, and the
                    // catch returns null.
                    Setting_Value = appSettings[keyName].Value;
                }


            }
            catch (Exception)
            {
                // Error obtaining license details
            }
            finally
            {
            }
            return Setting_Value;
        }

        /// <summary>
        /// Method used to write activation code in json
        /// </summary>
        public void WriteInJsonFile()
        {
            try
            {
                //Reading the jsonFile to store the customer details
                string json = null;
                // The existing file is decrypted and deserialized first, so fields this method
                // does not set keep their stored values.
                json = Helper.DecryptFileContents(JsonPath);
                // If the content deserializes to null, the assignments below throw and the catch
                // leaves the file as it was.
                Configurationsobj = JsonConvert.DeserializeObject<CustomerDetails>(json);
                string read_data=JsonConvert.SerializeObject(Configurationsobj);
                //Writing the json file with customer details
                Configurationsobj.UserActivationCode = Common.ActivationCode;
                Configurationsobj.UserCertserialnumber = Common.certserialnumber.ToString();
                Configurationsobj.UserOrderId = Common.OrderId.ToString();
                Configurationsobj.UserOrderNumber = Common.OrderNumber;
                Configurationsobj.ProductID = Common.ProductId;
                Configurationsobj.Token = Common.Token;
                Configurationsobj.OrderDetailId = Common.OrderDetailId.ToString();
                Configurationsobj.Status = Common.Status;
                string output = JsonConvert.SerializeObject(Configurationsobj);
                // The plain JSON is written first and the file is then encrypted in place, so
                // these two steps must stay in this order.
                File.WriteAllText(JsonPath, output);
                Helper.EncryptFileContents(JsonPath);
                MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> WriteInJsonFile", "Activation Key write successfully in json file");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->WriteInJsonFile()", ex);
            }
        }

        /// <summary>
        /// Method to read activation code from Json File
        /// </summary>
        public string ReadJsonFile()
        {
            try
            {
                MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> ReadJsonFile", "Reading json File");
                //Reading the jsonFile to store the customer details
                string json = null;
                json = Helper.DecryptFileContents(JsonPath);
                Configurationsobj = JsonConvert.DeserializeObject<CustomerDetails>(json);
                // A null result leaves all Common fields as they were.
                if (Configurationsobj != null)
                {
                    Common.ActivationCode = Configurationsobj.UserActivationCode;
                    // Empty stored numbers are skipped, keeping the values already in Common.
                    if (Configurationsobj.UserCertserialnumber != "")
                        Common.certserialnumber = long.Parse(Configurationsobj.UserCertserialnumber);
                    if (Configurationsobj.UserOrderId != "")
                        Common.OrderId = long.Parse(Configurationsobj.UserOrderId);
                    Common.OrderNumber = Configurationsobj.UserOrderNumber;
                    Common.ProductId = Configurationsobj.ProductID;
                    Common.Token = Configurationsobj.Token;
                    Common.Status = Configurationsobj.Status;
                    // OrderDetailId is checked for null as well as empty before parsing.
                    if (Configurationsobj.OrderDetailId != null && Configurationsobj.OrderDetailId != "")
                        Common.OrderDetailId = long.Parse(Configurationsobj.OrderDetailId);
                    MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> ReadJsonFile", " Read Json file successfully");
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> ReadJsonFile", "Error while reading the file" + ex);
                m_objLogFile.Error(CLASS_NAME + "->ReadJsonFile()", ex);
            }
            // On failure this is whatever activation code Common held before the call.
            return Common.ActivationCode;
        }

        /// <summary>
        /// Gets the claims from jwt token.
        /// </summary>
        /// <param name="webJWTToken">The web jwt token.</param>
        /// <returns></returns>
        private IEnumerable<Claim> GetClaimsFromJWTToken(string webJWTToken)
        {
            // Stays null when the token cannot be decoded; CheckActivationKey treats null as an
            // invalid code.
            IEnumerable<Claim> claims = null;
            try
            {
                MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> GetClaimsFromJWTToken", "checking Activation Key");
                var tokenHandler = new JwtSecurityTokenHandler();
                var jsonToken = tokenHandler.ReadToken(webJWTToken) as JwtSecurityToken;
                claims = jsonToken.Claims;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("CheckLicenceLog  " + CLASS_NAME, "Method -> GetClaimsFromJWTToken", "error while checking Activation Key" + ex);
                m_objLogFile.Error(CLASS_NAME + "->GetClaimsFromJWTToken()", ex);
            }
            return claims;
        }

        /// <summary>
        /// Methos to update the domain type id API
        /// </summary>
        public void DomainTypeUpdate()
        {
            try
            {
                // Example: OrderId 42 and OrderDetailId 7 give RequestURL +
                // "/api/orders/42/Orderdetails/7".
                string API = Common.RequestURL + "/api/orders/" + Common.OrderId.ToString() + "/Orderdetails/" + Common.OrderDetailId.ToString();
                
                // A single JSON Patch operation that replaces the domaintype field with "public".
                var update = new List<PatchOperation<string, string, string>>
                {
                    new PatchOperation<string, string, string>("replace", "/domaintype", "public")
                };
                using (WebClient client = new WebClient())
                {
                    var json = JsonConvert.SerializeObject(update);
                    // Reading BearerToken may call AuthenticateApp synchronously when no token is
                    // cached or the cached one is near expiry.
                    client.Headers[HttpRequestHeader.Authorization] = $"Bearer {BearerToken}";
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    var response = client.UploadString(API, "PATCH", json);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; callers get no signal that the update did not happen.
                m_objLogFile.Error(CLASS_NAME + "->DomainTypeUpdate()", ex);
            }
        }


        /// <summary>
        /// Method to  Activate the user
        /// </summary>
        public PrinoVex.Web.CustomerManagement.Client.Models.LicenseValidity ActivateUser(string User)
        {
           PrinoVex.Web.CustomerManagement.Client.Models.LicenseValidity LicVallidity = null;
            try
            {
                // When no code is in memory, it is reloaded from the encrypted file first.
                if (string.IsNullOrEmpty(Common.ActivationCode))
                {
                    ReadJsonFile();
                }
                PrinoVex.Web.CustomerManagement.Client.Models.MigrationLicense migrationLicense = new PrinoVex.Web.CustomerManagement.Client.Models.MigrationLicense();
                // The same user value is used as the consumption id and as both email ids.
                migrationLicense.ConsumptionID = User;
                migrationLicense.SourceEmailID = User;
                migrationLicense.DestinationEmailID = User;
                migrationLicense.Source = PrinoVex.Web.CustomerManagement.Client.Enums.MigrationProvider.Exchange;
                migrationLicense.Destination = PrinoVex.Web.CustomerManagement.Client.Enums.MigrationProvider.Exchange;
                // Client is the shared static instance, so it must already exist from
                // CheckActivationKey; if it is null, the exception is caught and null is returned.
                // The Public domain type stays set for later calls.
                Client.SetDomainType(PrinoVex.Web.CustomerManagement.Client.Enums.DomainType.Public);
                // Same blocking thread-pool pattern as CheckActivationKey; any failure leaves
                // LicVallidity null.
                LicVallidity = Task.Run(() => Client.ActivateLicenseAsync(migrationLicense).Result).Result;
            }
            catch(Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->LicenseValidity()", ex);
            }
            return LicVallidity;
        }
        /// <summary>
        /// Authenticates only this app.
        /// </summary>
        /// <returns>string - token value, if successful</returns>
        internal static string AuthenticateApp()
        {
            try
            {
                   string authApi = Common.RequestURL + "/api/auth/apptoken";
                    // Starting the task and waiting on it blocks the caller until the POST
                    // completes. Exceptions raised inside come wrapped in an AggregateException,
                    // which is why the catch shows the inner exception's message.
                    var task = new Task(() =>
                    {
                        using (WebClient client = new WebClient())
                        {
                            var json = JsonConvert.SerializeObject(new
                            {
                                Token = AppToken
                            });
                            client.Headers[HttpRequestHeader.ContentType] = "application/json";
                            var response = client.UploadString(authApi, "POST", json);
                            dynamic obj = JsonConvert.DeserializeObject(response);
                            // Takes the Token property of the response JSON; if that property is
                            // absent, the cached token becomes null.
                            _bearerToken = obj.Token;
                        }
                    });
                    task.Start();
                    task.Wait();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("Licence Class->AuthenticateApp()", ex);
                Common.m_ObjActivationWindow.Validatelabel.Text = ex.InnerException.Message;
                Common.m_ObjActivationWindow.Validatelabel.ForeColor = System.Drawing.Color.Red;
            }
            // Returns the cached value, which after a failure is whatever was there before.
            return _bearerToken;
        }

        /// <summary>
        /// Sets the status and rewrites the whole file from the current Common fields, not only the
        /// status.
        /// </summary>
        public void ChangeActivationStatus(string Status)
        {
            try
            {
                Common.Status = Status;
                WriteInJsonFile();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Licence Class->ChangeActivationStatus()", ex);
            }
        }

        public bool CheckQouta()
        {
            try
            {
                // Reset first, so only a Continue click while this dialog is open makes the result
                // true.
                Common.IsContinue = false;
                // Requires Client to have been created by CheckActivationKey.
                PrinoVex.Web.CustomerManagement.Client.Models.LicenseQuota LicQuota = Task.Run(() => Client.GetQuotaAsync().Result).Result;
                LicenseModule.View.Message objMessageBox = new LicenseModule.View.Message();
                // Example: a quota of 100 with 60 used shows "Quota= 100,Remaining= 40,Consumed=
                // 60".
                objMessageBox.lblMessage.Text = "Quota= " + LicQuota.Quota+",Remaining= "+LicQuota.Remaining+",Consumed= "+LicQuota.Consumed;
                objMessageBox.ShowDialog();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("Licence Class->ChangeActivationStatus()", ex);
            }

            // Returns false when an exception occurred before the dialog could be shown.
            return Common.IsContinue;
        }
        #endregion

        /// <summary>
        /// class for message constant
        /// </summary>
        internal class MessageConst
        {
            /// <summary>
            /// Shared ExceptionLogger that receives the progress messages written by Activate.
            /// </summary>
            internal static Logger.ExceptionLogger m_ExceptionLogger;
            /// <summary>
            /// Initializes a new instance of the <see cref="MessageConst"/> class.
            /// </summary>
            static MessageConst()
            {
                m_ExceptionLogger = new Logger.ExceptionLogger("MessageConst");
            }
        }
    }
}
