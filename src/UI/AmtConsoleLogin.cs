/*
 * A Windows Forms dialog that either signs in to a remote host or edits the saved properties of
 * such a connection, depending on which constructor runs. Both constructors copy the given
 * credentials, certificate settings and flag bits into fields and controls. OnLoad then binds the
 * certificate choices, localizes and lays out the controls, and in login mode may start a
 * connection at once. In login mode a BackgroundWorker makes a TLS attempt and, unless TLS is
 * forced or the host answered 401, a plain one, leaving the outcome in _connected and the shared
 * AmtSystem; the completion handler, back on the UI thread, either hands that system to the parent
 * console and closes or turns the exception into an ErrorDialog. In properties mode the Login
 * button only validates the entered values and closes with OK, and the caller reads the result
 * through the read-only properties.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using RALSATOR.Jobs;
using RALSATOR.RemoteStack;

namespace RALSATOR.UI
{
    /// <summary>
    /// Login and connection properties dialog for AMT hosts
    /// </summary>
    public class AmtConsoleLogin : System.Windows.Forms.Form
    {
        #region Inner resources
        /// <summary>
        /// Chosen by the constructor and never changed afterwards. Login connects from this dialog;
        /// ConnectionProperties only edits and returns values. OnLoad, LocalizeControls,
        /// Login_Click, GetTabIndex and both closing handlers branch on it.
        /// </summary>
        public enum Mode
        {
            Login,
            ConnectionProperties
        }

        /// <summary>
        /// Identifies a logical tab page; GetTabIndex turns it into a TabControl index, which
        /// shifts by one when the Connection page is removed.
        /// </summary>
        private enum Tab
        {
            Connection,
            Credentials,
            Certificate
        }
        #endregion

        #region Private fields
        // UI mode to be used
        private readonly Mode _uiMode = Mode.Login;

        // Progress manager to handle wait cursor and custom wait message
        private ProgressManager _progressManager = null;

        // Progress monitor that tracks the login controls while busy
        private ProgressMonitor _progressMonitor = null;

        // Background worker to process connection to AMT host
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Used only in Login mode and null in ConnectionProperties mode. It is created with the
        /// parent console's window handle, filled by ConnectToAmtTarget on the worker thread, and
        /// read on the UI thread after completion for the server certificate, realm names, host
        /// name and port.
        /// </summary>
        private AmtSystem _amtSystem = null;
        /// <summary>
        /// Written by ConnectToAmtTarget on the worker thread and read by BackgroundWork and
        /// BackgroundWorkCompleted. PerformAmtConnectAction also sets it to false when a
        /// certificate file fails to import.
        /// </summary>
        private bool _connected = false;

        // Localization resources
        private readonly ErrorMessagesResourceProxy errMsg = ErrorMessagesResourceProxy.Instance;

        // Branding text which is substituted into some strings
        private string _brand;

        // AMT console instance which is parent to the logon window
        // Valid only in Login mode.
        private readonly AmtConsoleInstance _parentAmtConsole = null;

        // Path to the XML file with connection preset
        private String _xmlConfigPath = null;
        #endregion

        #region Login credentials
        /// <summary>
        /// At startup its KERBEROS_AUTH, KERBEROS_CURRENT_USER and FORCE_TLS bits set the radio
        /// buttons and check boxes. Login_Click rebuilds it from those controls, and
        /// ConnectToAmtTarget works on a copy with the TLS bit forced on or off.
        /// </summary>
        private AmtAuthFlags _flags = 0;
        /// <summary>
        /// When true in properties mode, the Connection page is removed and ValidateConnectionProps
        /// skips its description and host checks.
        /// </summary>
        private bool _hideConnectionTab = false;
        private String _description = null;
        private String _host = null;
        /// <summary>
        /// Must be non-null when a constructor runs, because UserName, Password and Domain are read
        /// from it at once. Login_Click replaces it with a new NetworkCredential built from the
        /// text boxes.
        /// </summary>
        private NetworkCredential _credential = null;
        private String _certificateFileName = null;
        /// <summary>
        /// Passed together with _certificateFileName to ImportCertificate to open the file.
        /// </summary>
        private String _certificatePassword = null;
        /// <summary>
        /// Key for the personal store list. HandleCertificates uses it to preselect an entry, and
        /// the certificate combo handler overwrites it on every non-null selection.
        /// </summary>
        private String _certificateThumbprint = null;
        /// <summary>
        /// Client certificate passed to Connect and to the CheckTls probe. PerformAmtConnectAction
        /// sets it from the store combo, or from the file when File is the chosen location; null
        /// means no client certificate is sent.
        /// </summary>
        private X509Certificate2 _certificate = null;
        #endregion

        #region Creation
        /// <summary>
        /// Initializes login dialog for login process
        /// </summary>
        /// <param name="networkCredential">Default login credentials</param>
        /// <param name="host">Hostname or IP to be prepopulated.</param>
        /// <param name="certificateFileName">Name and filepath to certificate</param>
        /// <param name="certificatePassword">Password for private key of certificate</param>
        /// <param name="certificateThumbprint">Thumbprint of certificate stored in application storage</param>
        /// <param name="flags">Connection control data</param>
        /// <param name="parentConsole">The AMT console window used as parent</param>
        /// <param name="xmlConfigPath">Path to XML connection preset</param>
        public AmtConsoleLogin(NetworkCredential networkCredential, String host, String certificateFileName, String certificatePassword, String certificateThumbprint, AmtAuthFlags flags, String xmlConfigPath, AmtConsoleInstance parentConsole)
        {
            // The parent console is required in this mode: its brand and window handle are read
            // below, so a null parentConsole fails here.
            _uiMode = Mode.Login;
            _parentAmtConsole = parentConsole;
            _brand = parentConsole.GetBrand();

            // The worker exists only in Login mode. DoWork runs BackgroundWork off the UI thread
            // and RunWorkerCompleted brings the result back. Cancellation support lets FormClosing
            // ask a running attempt to stop.
            _backgroundWorker = new System.ComponentModel.BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.WorkerReportsProgress = false;
            _backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkCompleted);

            _amtSystem = new AmtSystem(parentConsole.Handle);

            // Must run before the assignments below, since it creates every control they touch and
            // wires the current-user checkbox handler.
            InitializeComponent();

            _credential = networkCredential;
            _host = host;
            _certificateFileName = certificateFileName;
            _certificatePassword = certificatePassword;
            _certificateThumbprint = certificateThumbprint;
            _flags = flags;
            _xmlConfigPath = xmlConfigPath;

            _tbUserName.Text = _credential.UserName;
            _tbPassword.Text = _credential.Password;
            _tbDomain.Text = _credential.Domain;

            _tbCertificate.Text = _certificateFileName;
            _tbCertPassword.Text = _certificatePassword;

            // Setting Checked fires CheckBoxLoginCurrentUser_CheckedChanged, which
            // InitializeComponent has already wired, so the name, password and domain boxes start
            // enabled or disabled to match the flags. Example: both Kerberos bits set gives a
            // checked box and three disabled text boxes.
            _checkBoxLoginCurrentUser.Checked = false;
            // KERBEROS_CURRENT_USER counts only together with KERBEROS_AUTH; without the Kerberos
            // bit, Digest is selected whatever else is set.
            if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) > 0)
            {
                _radioButtonKerberosAuth.Checked = true;
                if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) > 0)
                {
                    _checkBoxLoginCurrentUser.Checked = true;
                }
            }
            else
            {
                _radioButtonDigestAuth.Checked = true;
            }

            if ((_flags & AmtAuthFlags.RALSATOR_FORCE_TLS) > 0)
            {
                _checkBoxForceTLS.Checked = true;
            }

            // FormClosing asks a running attempt to stop; FormClosed then waits for the worker to
            // end and disposes it.
            FormClosing += new FormClosingEventHandler(AmtConsoleLogin_FormClosing);
            FormClosed += new FormClosedEventHandler(AmtConsoleLogin_FormClosed);

            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        /// <summary>
        /// Initializes login dialog for connection properties editing process.
        /// </summary>
        /// <param name="networkCredential">Default login credentials</param>
        /// <param name="description">Connection description</param>
        /// <param name="host">Hostname or IP of AMT host to be displayed.</param>
        /// <param name="certificateFileName">Name and filepath to certificate</param>
        /// <param name="certificatePassword">Password for private key of certificate</param>
        /// <param name="certificateThumbprint">Thumbprint of certificate stored in application storage</param>
        /// <param name="flags">Connection control data</param>
        /// <param name="hideConnectionTab">True to not allow to edit connection properties.</param>
        /// <param name="brand">Branding text substituted into captions</param>
        public AmtConsoleLogin(NetworkCredential networkCredential, String description, String host, String certificateFileName, String certificatePassword, String certificateThumbprint, AmtAuthFlags flags, Boolean hideConnectionTab, String brand)
        {
            // Properties mode keeps no parent, worker or connection object. The paths that use
            // those fields are reached only in Login mode.
            _uiMode = Mode.ConnectionProperties;
            _parentAmtConsole = null;
            _backgroundWorker = null;
            _amtSystem = null;
            _xmlConfigPath = null;
            _brand = brand;

            InitializeComponent();

            _credential = networkCredential;
            _description = description;
            _host = host;
            _certificateFileName = certificateFileName;
            _certificatePassword = certificatePassword;
            _certificateThumbprint = certificateThumbprint;
            _flags = flags;
            _hideConnectionTab = hideConnectionTab;

            // Unlike Login mode, host and description are put in editable boxes on the Connection
            // page.
            _textBoxHostname.Text = host;
            _textBoxDescription.Text = _description;
            _tbUserName.Text = _credential.UserName;
            _tbPassword.Text = _credential.Password;
            _tbDomain.Text = _credential.Domain;

            _tbCertificate.Text = _certificateFileName;
            _tbCertPassword.Text = _certificatePassword;

            _checkBoxLoginCurrentUser.Checked = false;
            if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) > 0)
            {
                _radioButtonKerberosAuth.Checked = true;
                if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) > 0)
                {
                    _checkBoxLoginCurrentUser.Checked = true;
                }
            }
            else
            {
                _radioButtonDigestAuth.Checked = true;
            }

            if ((_flags & AmtAuthFlags.RALSATOR_FORCE_TLS) > 0)
            {
                _checkBoxForceTLS.Checked = true;
            }

            FormClosing += new FormClosingEventHandler(AmtConsoleLogin_FormClosing);
            FormClosed += new FormClosedEventHandler(AmtConsoleLogin_FormClosed);

            // Preset so that any close which does not pass through Login_Click's successful
            // validation reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;
            WinFormsResourceProxy.Instance.SetRTL(this);
        }
        #endregion

        #region Dialog initialization
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // The monitor tracks the same four controls that PerformAmtConnectAction disables and
            // BackgroundWorkCompleted re-enables.
            if (_uiMode == Mode.Login)
            {
                _progressManager = new ProgressManager(this);
                _progressMonitor = ProgressMonitor.NewInstance();
                _progressMonitor.AddUIControl(_groupBoxLogin);
                _progressMonitor.AddUIControl(_groupClientCertificate);
                _progressMonitor.AddUIControl(_groupBoxAuthMethod);
                _progressMonitor.AddUIControl(_btnLogin);
            }
            else
            {
                _progressManager = null;
            }

            // The design heights are stored in Tag before anything can call UpdateControls, which
            // unboxes these Tags with (int). HandleCertificates below sets the location combo,
            // whose change handler calls UpdateControls, so an unset Tag at that point would make
            // the cast throw.
            _groupBoxLogin.Tag = _groupBoxLogin.Height;
            _groupClientCertificate.Tag = _groupClientCertificate.Height;
            _textBoxProperties.Tag = _textBoxProperties.Height;
            this.Tag = this.Height - _groupClientCertificate.Height;

            HandleCertificates();

            bool autoLogin = false;
            // Only the exact values 0 and RALSATOR_FORCE_TLS take this branch. For them auto-login
            // needs both a user name and a password. Kerberos with the current user always
            // auto-logs in, since nothing has to be typed. Any other combination without the
            // Kerberos bit leaves autoLogin false.
            if (_flags == 0 || _flags == AmtAuthFlags.RALSATOR_FORCE_TLS)
            {
                // A null user name or password counts as empty. Example: flags 0, user "admin" and
                // an empty password give false, so the dialog waits for input.
                autoLogin = (_credential.Password ?? "").Length > 0 && (_credential.UserName ?? "").Length > 0;
            }
            else if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) > 0)
            {
                if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) > 0)
                {
                    autoLogin = true;
                }
                else
                {
                    autoLogin = (_credential.Password ?? "").Length > 0 && (_credential.UserName ?? "").Length > 0;
                }
            }

            // Runs before the tab removal and UpdateControls, so captions are already in place
            // when the layout is adjusted.
            LocalizeControls();

            if (_uiMode == Mode.Login || _hideConnectionTab)
            {
                // Index 0 is the Connection page in the designer order. It is removed in Login
                // mode and whenever the properties caller hides it, which is why GetTabIndex
                // shifts its indices.
                _tabControlLogin.TabPages.RemoveAt(0);
                // Mono leaves the page that moves to index 0 hidden until it is selected anew.
                _tabControlLogin.SelectedIndex = -1;
                _tabControlLogin.SelectedIndex = 0;
            }

            UpdateControls();

            // Subscribed only here, so the radio states set by the constructor do not fire
            // AuthMethodChanged and override the current-user checkbox taken from the flags.
            _radioButtonDigestAuth.CheckedChanged += new EventHandler(AuthMethodChanged);

            // If user doesn't have to do anything, login automatically.
            if (autoLogin && _uiMode == Mode.Login)
            {
                // Runs only after binding and layout, because PerformAmtConnectAction reads the
                // location and certificate combos.
                PerformAmtConnectAction();
            }
        }

        /// <summary>
        /// Fetches UI labels from resources and applies them for every single control.
        /// </summary>
        private void LocalizeControls()
        {
            // SetString replaces each listed control's designer text with the resource text; the
            // Login button and the title are handled per mode below.
            WinFormsResourceProxy mgr = WinFormsResourceProxy.Instance;

            // Localize labels
            mgr.SetString(_groupBoxAuthMethod);
            mgr.SetString(_tabPageConnection);
            mgr.SetString(_tabPageCertificate);
            mgr.SetString(_tabPageCredentials);
            mgr.SetString(_groupClientCertificate);
            mgr.SetString(_groupConnection);
            mgr.SetString(_checkBoxForceTLS);
            mgr.SetString(_checkBoxLoginCurrentUser);
            mgr.SetString(_radioButtonDigestAuth);
            mgr.SetString(_radioButtonKerberosAuth);
            mgr.SetString(_lblUserName);
            mgr.SetString(_lblPassword);
            mgr.SetString(_lblDomain);
            mgr.SetString(_lblCertificatePassword);
            mgr.SetString(_lblCertificate);
            mgr.SetString(_lblCertificate2);
            mgr.SetString(_lblLocation);
            mgr.SetString(_lblProperties);
            mgr.SetString(_lblHostname);
            mgr.SetString(_lblDescription);
            mgr.SetString(_btnCancel);
            mgr.SetString(_btnCertBrowse);

            // Localize dialog titles
            if (_uiMode == Mode.ConnectionProperties)
            {
                // Properties mode uses fixed keys for the window title, an OK caption on the Login
                // button and a plain credentials group caption.
                this.Text = mgr.GetResourceString("RALSATOR_UI_AmtConnectionProperties");
                _btnLogin.Text = mgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_btnOk");

                _groupBoxLogin.Text = mgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_tabControlLogin_tabPageCredentials_groupLoginCredentials");
            }
            else
            {
                mgr.SetString(_btnLogin);

                // Login mode formats the brand into the window title and the target host into the
                // credentials group caption.
                this.Text = ResourceFormatHelper.TryFormat(mgr.GetResourceString(this), _brand);
                _groupBoxLogin.Text = ResourceFormatHelper.TryFormat(mgr.GetResourceString(_groupBoxLogin), _host);
            }
        }

        /// <summary>
        /// Updates enabled state of controls dependently on current settings.
        /// </summary>
        private void UpdateControls()
        {
            // Resize depending on auth method
            if (_radioButtonDigestAuth.Checked)
            {
                // Digest hides the domain row and the current-user checkbox below, so the group
                // shrinks by 50 from its stored height; at the designer height of 185 that gives
                // 135. Kerberos restores the stored height.
                _groupBoxLogin.Height = (int)_groupBoxLogin.Tag - 50;
            }
            else
            {
                _groupBoxLogin.Height = (int)_groupBoxLogin.Tag;
            }

            // Resize depending on certificate source
            if (_comboBoxLocation.SelectedValue is CertificateLocation)
            {
                // Store layout: hides the file path, browse button and password, shows the
                // certificate combo and the properties box, and moves them into the rows the file
                // controls used. The combo label takes the file label's Top, the properties label
                // sits 30 lower, the box 30 lower again and is made 25 taller than its stored
                // height.
                if ((CertificateLocation)_comboBoxLocation.SelectedValue == CertificateLocation.PersonalCertificateStorage)
                {
                    _lblCertificate.Visible = false;
                    _tbCertificate.Visible = false;
                    _btnCertBrowse.Visible = false;
                    _lblCertificatePassword.Visible = false;
                    _tbCertPassword.Visible = false;
                    _lblCertificate2.Visible = true;
                    _comboBoxCertificate.Visible = true;
                    _lblProperties.Visible = true;
                    _textBoxProperties.Visible = true;

                    _groupClientCertificate.Height = (int)_groupClientCertificate.Tag;

                    _lblCertificate2.Top = _lblCertificate.Top;
                    _comboBoxCertificate.Top = _tbCertificate.Top;
                    _lblProperties.Top = _lblCertificate2.Top + 30;
                    _textBoxProperties.Top = _lblProperties.Top + 30;
                    _textBoxProperties.Height = (int)_textBoxProperties.Tag + 25;
                }
                else
                {
                    _lblCertificate.Visible = true;
                    _tbCertificate.Visible = true;
                    _btnCertBrowse.Visible = true;
                    _lblCertificatePassword.Visible = true;
                    _tbCertPassword.Visible = true;
                    _lblCertificate2.Visible = false;
                    _comboBoxCertificate.Visible = false;
                    _lblProperties.Visible = false;
                    _textBoxProperties.Visible = false;

                    // The file layout uses a fixed group height of 125 rather than the stored
                    // height.
                    _groupClientCertificate.Height = 125;
                }
            }

            // Domain and the current-user option apply to Kerberos only.
            _checkBoxLoginCurrentUser.Visible = !_radioButtonDigestAuth.Checked;
            _lblDomain.Visible = !_radioButtonDigestAuth.Checked;
            _tbDomain.Visible = !_radioButtonDigestAuth.Checked;
        }

        /// <summary>
        /// Creates binding for certificate source combobox.
        /// </summary>
        void BindCertificateLocations()
        {
            // Two fixed entries. ValueMember makes SelectedValue the CertificateLocation value
            // itself, which UpdateControls, PerformAmtConnectAction and Login_Click cast directly.
            List<CertificateLocationBinding> items = new List<CertificateLocationBinding>(2);
            items.Add(new CertificateLocationBinding(CertificateLocation.File, WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_CertificateLocation_File")));
            items.Add(new CertificateLocationBinding(CertificateLocation.PersonalCertificateStorage, WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_CertificateLocation_PersonalCertificateStorage")));

            _comboBoxLocation.DataSource = items;
            _comboBoxLocation.DisplayMember = "CertificateLocationString";
            _comboBoxLocation.ValueMember = "CertificateLocation";
            // Attached after DataSource is set, so the selection made during binding does not call
            // UpdateControls.
            _comboBoxLocation.SelectedIndexChanged += new EventHandler(CertificateLocationChanged);
        }

        /// <summary>
        /// Handles selection of certificate from certificate store by its thumbprint.
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to select.</param>
        void SelectCertificate(String thumbprint)
        {
            // A null thumbprint clears the selection, so no store certificate is preselected even
            // though binding left the first item selected.
            if (thumbprint == null && _comboBoxCertificate.Items.Count > 0)
            {
                _comboBoxCertificate.SelectedIndex = -1;
                return;
            }

            foreach (Object item in _comboBoxCertificate.Items)
            {
                if (item is X509Certificate2Binding)
                {
                    X509Certificate2Binding dat = (X509Certificate2Binding)item;
                    // String.Equals compares ordinally, so the stored thumbprint must match the
                    // store's Thumbprint text exactly, case included.
                    if (String.Equals(dat.Certificate.Thumbprint, thumbprint))
                    {
                        // Clearing first makes the next assignment a real index change, so
                        // SelectedIndexChanged fires even if this item was already selected,
                        // refreshing the properties text and _certificateThumbprint.
                        _comboBoxCertificate.SelectedIndex = -1;
                        _comboBoxCertificate.SelectedValue = dat.Certificate;
                        return;
                    }
                }
            }

            // No match: the selection is cleared, while _certificateThumbprint keeps the caller's
            // value.
            if (_comboBoxCertificate.Items.Count > 0)
            {
                _comboBoxCertificate.SelectedIndex = -1;
            }
        }
        #endregion

        #region BackgroundWorker handling
        private void BackgroundWorkCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The worker can finish while the form is being torn down,
            // since FormClosed waits for it, and then no control is touched.
            if (this.IsDisposed || this.Disposing) return;

            // Server certificate details captured under the connection string during the attempt
            // are copied onto AmtSystem, so the error dialog can offer to view the certificate.
            // Without a capture the fields are reset, so nothing stale remains from an earlier
            // attempt.
            CertificateHook.CaptureInfo certInfo = CertificateHook.GetCaptureInfo(_amtSystem.ConnectionString);
            if (certInfo != null)
            {
                _amtSystem.ServerCertificate = new X509Certificate2(certInfo.certificate);
                _amtSystem.ServerCertificateError = certInfo.sslPolicyErrors;
                _amtSystem.ServerCertificateChainStatus = certInfo.chainStatus;
            }
            else
            {
                _amtSystem.ServerCertificate = null;
                _amtSystem.ServerCertificateError = SslPolicyErrors.None;
                _amtSystem.ServerCertificateChainStatus = null;
            }

            // Unlock window
            _groupBoxLogin.Enabled = true;
            // Re-enabled before any branching, so the controls are usable again after a cancel, an
            // error or a success.
            _groupClientCertificate.Enabled = true;
            _groupBoxAuthMethod.Enabled = true;
            _btnLogin.Enabled = true;

            // If operation was cancelled, do nothing.
            if (e.Cancelled)
                return;

            // The error handling below runs on the UI thread and may show a dialog; this login
            // dialog stays open for another try.
            if (e.Error != null)
            {
                // Operation finished with errors - report them.
                HandleLoginException(e.Error);
                return;
            }

            // On success the parent console takes the connected AmtSystem, and the dialog closes
            // with OK.
            if (_connected)
            {
                // Close current window.
                _parentAmtConsole.OnLoggedIn(_amtSystem);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
        }

        /// <summary>
        /// Looks only at the innermost exception. When it is not a WebException the cast throws and
        /// is swallowed, giving false; a null argument also gives false, since the
        /// NullReferenceException is caught too. True only for a ProtocolError whose
        /// HttpWebResponse status is 401 Unauthorized.
        /// </summary>
        private static Boolean isHttp401Error(Exception ex)
        {
            WebException ex2 = null;

            try
            {
                ex2 = (WebException)ex.GetBaseException();
            }
            catch(Exception)
            {
            }

            if (ex2 != null)
            {
                if (ex2.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse response = ex2.Response as HttpWebResponse;
                    if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same innermost-WebException test as isHttp401Error; true for the ConnectFailure, Timeout
        /// and RequestCanceled statuses and false for anything else, including null.
        /// </summary>
        private static Boolean isConnectFailureError(Exception ex)
        {
            WebException ex2 = null;

            try
            {
                ex2 = (WebException)ex.GetBaseException();
            }
            catch (Exception)
            {
            }

            if (ex2 != null)
            {
                if (ex2.Status == WebExceptionStatus.ConnectFailure ||
                    ex2.Status == WebExceptionStatus.Timeout ||
                    ex2.Status == WebExceptionStatus.RequestCanceled)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on the worker thread. It reads _flags, _credential, _host and _certificate, which
        /// the UI thread set before RunWorkerAsync, and must not touch controls.
        /// </summary>
        private void BackgroundWork(Object sender, DoWorkEventArgs e)
        {
            Exception ex1 = null;
            Exception ex2 = null;

            // 'sender' is the background worker running this job
            BackgroundWorker worker = (BackgroundWorker)sender;

            if ((_flags & AmtAuthFlags.RALSATOR_FORCE_TLS) != 0)
            {
                // Open secure channel only and sign in.
                ConnectToAmtTarget(true, out ex1);
            }
            else
            {
                // Open secure channel first and sign in.
                ConnectToAmtTarget(true, out ex1);

                // Try open non-secure channel and sign in when 
                // we failed due to some other reason than authentication failure
                if (!_connected && !isHttp401Error(ex1) && !worker.CancellationPending)
                {
                    ConnectToAmtTarget(false, out ex2);
                }
            }

            // Cancellation takes priority over any error: e.Cancel makes RunWorkerCompleted report
            // Cancelled, and BackgroundWorkCompleted then only re-enables the controls.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (!_connected)
            {
                // Chooses which attempt's error to report. Example: TLS fails with ConnectFailure
                // (ex1) and the plain attempt gets a 401 (ex2), so ex2 is reported. TLS fails with
                // TrustFailure and plain with ConnectFailure, so ex1 is reported. If one of them
                // is null, the other is used.
                Exception ex = null;

                if (ex1 == null)
                {
                    ex = ex2;
                }
                else if (ex2 == null)
                {
                    ex = ex1;
                }
                else if (isConnectFailureError(ex1))
                {
                    ex = ex2;
                }
                else
                {
                    ex = ex1;
                }

                // Throwing hands the exception to RunWorkerCompleted as e.Error. When neither
                // attempt produced one, for example Connect succeeded but the realm check failed,
                // a bare Exception is thrown so failure is still reported.
                throw (ex ?? new Exception());
            }
        }

        /// <summary>
        /// Makes one attempt, with the TLS bit forced on or off in a local copy, so _flags itself
        /// is unchanged. _connected is assigned only when Connect returns true; otherwise it keeps
        /// its previous value and the error comes back through exception.
        /// </summary>
        private void ConnectToAmtTarget(Boolean useTls, out Exception exception)
        {
            AmtAuthFlags authFlags;

            String username = "";

            if (useTls)
            {
                authFlags = _flags | AmtAuthFlags.RALSATOR_FORCE_TLS;
            }
            else
            {
                authFlags = _flags & ~(AmtAuthFlags.RALSATOR_FORCE_TLS);
            }

            if ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) != 0)
            {
                username = _credential.Domain + "\\";
            }

            username += _credential.UserName;

            if (_amtSystem.Connect(username, _credential.Password, _host, _certificate, authFlags, out exception))
            {
                // Being connected needs at least one of the remote control, event log reader or
                // event manager realms, and the general info realm as well. A successful Connect
                // without them counts as a failure.
                _connected = (_amtSystem.IsRealmPresented(Intel.Manageability.ACL.Realm.RemoteControlRealm) ||
                              _amtSystem.IsRealmPresented(Intel.Manageability.ACL.Realm.EventLogReaderRealm) ||
                              _amtSystem.IsRealmPresented(Intel.Manageability.ACL.Realm.EventManagerRealm)) &&
                              _amtSystem.IsRealmPresented(Intel.Manageability.ACL.Realm.GeneralInfoAndSystemRelatedSettingsRealm);

                if (!_connected)
                {
                    // A connection that lacks the needed realms is dropped, so the AmtSystem is
                    // not left connected after a failed login.
                    _amtSystem.Disconnect();
                }
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// Prepares the client certificate and connects to AMT target in background.
        /// </summary>
        private void PerformAmtConnectAction()
        {
            // The unboxing cast needs a bound location value, which HandleCertificates selects
            // during OnLoad.
            CertificateLocation location = (CertificateLocation)_comboBoxLocation.SelectedValue;
            // The store choice is taken first and, for the File location, replaced below, so a
            // store selection is not sent with a file login. It is null when nothing is selected
            // or the combo is unbound.
            _certificate = _comboBoxCertificate.SelectedValue as X509Certificate2;

            if (location == CertificateLocation.File)
            {
                // Uses the field, which Login_Click refreshes from the text box and auto-login
                // takes from the constructor. An empty path succeeds with a null certificate. A
                // failed import has already shown its own message box, so the dialog stays open
                // and the worker is not started.
                Boolean bResult = ImportCertificate(_certificateFileName, _certificatePassword, out _certificate);
                if (!bResult)
                {
                    _connected = false;
                    return;
                }
            }

            // lock window
            _groupBoxLogin.Enabled = false;
            // The Login button is disabled during the attempt, so neither a click nor the Enter
            // key can start a second run while the worker is busy.
            _groupClientCertificate.Enabled = false;
            _groupBoxAuthMethod.Enabled = false;
            _btnLogin.Enabled = false;

            _backgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region Error handling
        /// <summary>
        /// Appends one "Type: Message" line for each exception in the InnerException chain,
        /// outermost first, after a localized heading. Example: a WebException wrapping an
        /// IOException adds two lines. Because it uses +=, text already in Details, such as realm
        /// lists, is kept.
        /// </summary>
        private void addExceptionDetails(Exception e, ErrorDialog dialog)
        {
            String at = errMsg["AMTConsoleLogin_errExceptionDetails"];
            for (; e != null; e = e.InnerException)
            {
                if (e.GetType() != null)
                {
                    at = at + e.GetType().ToString() + ": " + e.Message + "\r\n";
                }
            }

            dialog.Details += at;
        }

        /// <summary>
        /// The view-certificate action is added only when a server certificate is known, captured
        /// either by BackgroundWorkCompleted or by the CheckTls probe.
        /// </summary>
        private void addCertificateView(ErrorDialog dialog)
        {
            if (_amtSystem.ServerCertificate != null)
            {
                dialog.ActionText = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_ErrorDialog_ViewCerificate");
                dialog.OnAction = OnShowCertificate;
            }
        }

        /// <summary>
        /// The sender's form handle is passed as the parent window of the certificate view.
        /// </summary>
        private void OnShowCertificate(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (_amtSystem.ServerCertificate != null)
            {
                X509Certificate2UI.DisplayCertificate(_amtSystem.ServerCertificate, control.FindForm().Handle);
            }
        }

        /// <summary>
        /// Handles only SecureChannelFailure and TrustFailure on the innermost WebException.
        /// Anything else returns false, so HandleLoginException tries the next handler.
        /// </summary>
        private bool processAsTLSError(Exception e, ErrorDialog dialog)
        {
            WebException ex = null;

            try
            {
                ex = (WebException)e.GetBaseException();
            }
            catch (Exception)
            {
            }

            if (ex != null && (ex.Status == WebExceptionStatus.SecureChannelFailure || ex.Status == WebExceptionStatus.TrustFailure))
            {
                // Sets a generic message and content first; the CheckTls probe below can replace
                // the content with a more specific reason.
                dialog.Message = errMsg["AMTConsoleLogin_errSecureConnectionFailed"];

                if (ex.Status == WebExceptionStatus.SecureChannelFailure)
                {
                    dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedGeneral"];
                }
                else
                {
                    dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedNoTrust"];
                }

                // Probes the host separately on port 16993 with the same client certificate
                // handle, or none, to classify why the handshake failed. If Execute returns false,
                // the generic text stays.
                CheckTls checker = new CheckTls();
                if (checker.Execute(_amtSystem.HostName, 16993, _certificate != null ? _certificate.Handle : IntPtr.Zero, IntPtr.Zero))
                {
                    if (checker.ServerCert != IntPtr.Zero)
                    {
                        // A certificate seen by the probe replaces any captured earlier.
                        _amtSystem.ServerCertificate = new X509Certificate2(checker.ServerCert);
                    }

                    // For a name mismatch, the details show the certificate's DNS name next to the
                    // host name that was used, when a certificate is known.
                    if (checker.Result == CheckTls.ResultCode.cert_cn_invalid)
                    {
                        dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedNameMismatch"];
                        if (_amtSystem.ServerCertificate != null)
                        {
                            dialog.Details = errMsg.Format(
                                "AMTConsoleLogin_errSecureConnectionFailedNameMismatchDetails",
                                _amtSystem.ServerCertificate.GetNameInfo(X509NameType.DnsName, false),
                                _amtSystem.HostName);

                        }
                        addCertificateView(dialog);
                        return true;
                    }
                    else if (checker.Result == CheckTls.ResultCode.client_auth_cert_needed)
                    {
                        // The content depends on whether a client certificate was configured on
                        // the connection.
                        if (_amtSystem.Certificate != null)
                        {
                            dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedClientCertInvalid"];
                        }
                        else
                        {
                            dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedClientCertMissing"];
                        }
                        return true;
                    }
                    else if (checker.Result == CheckTls.ResultCode.cert_date_invalid)
                    {
                        dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedServerCertExpired"];
                        addCertificateView(dialog);
                        return true;
                    }
                    else if (checker.Result == CheckTls.ResultCode.invalid_ca)
                    {
                        dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedInvalidCA"];
                        addCertificateView(dialog);
                        return true;
                    }
                    else if (checker.Result == CheckTls.ResultCode.security_channel_error)
                    {
                        dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedSecuriteChannelError"];
                        addCertificateView(dialog);
                        return true;
                    }
                    else if (checker.Result == CheckTls.ResultCode.invalid_cert)
                    {
                        dialog.Content = errMsg["AMTConsoleLogin_errSecureConnectionFailedServerCertInvalid"];
                        addCertificateView(dialog);
                        return true;
                    }
                }

                // Reached for a failed probe or an unmatched result. It still returns true, so no
                // later handler replaces the TLS message.
                addExceptionDetails(e, dialog);
                addCertificateView(dialog);
                return true;
            }

            return false;
        }

        private bool processAsAuthorisationError(Exception e, ErrorDialog dialog)
        {
            ErrorMessagesResourceProxy sm = ErrorMessagesResourceProxy.Instance;

            if (isHttp401Error(e))
            {
                dialog.Message = sm.GetResourceString("AMTConsoleLogin_errAuthorizationFailed");

                String pl = _amtSystem.PassedRealmNames;
                String fl = _amtSystem.FailedRealmNames;

                // Some realms passed but not the set ConnectToAmtTarget needs, so the passed and
                // failed realm lists are shown. With no passed realms, access was refused outright
                // and the exception chain is shown.
                if (pl != "")
                {
                    dialog.Content = errMsg["AMTConsoleLogin_errAuthorizationFailedNoRealms"];
                    dialog.Details = errMsg.Format("AMTConsoleLogin_errAuthorizationFailedNoRealmsDetails", pl, fl);
                }
                else
                {
                    dialog.Content = errMsg["AMTConsoleLogin_errAuthorizationFailedNoAccess"];
                    addExceptionDetails(e, dialog);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Always returns true, so it takes every error the TLS and authorization handlers leave.
        /// Statuses other than the three below get an empty description and only the exception
        /// details.
        /// </summary>
        private bool processAsConnectionError(Exception e, ErrorDialog dialog)
        {
            String title = errMsg["AMTConsoleLogin_errConnectionFailed"];
            String description = "";

            WebException ex = null;

            try
            {
                ex = (WebException)e.GetBaseException();
            }
            catch (Exception)
            {
            }

            if (ex != null)
            {
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        {
                            // The text differs when TLS was forced, because then no plain attempt
                            // was made.
                            if ((_flags & AmtAuthFlags.RALSATOR_FORCE_TLS) == 0)
                            {
                                description = errMsg.Format("AMTConsoleLogin_errConnectionFailedHostRefuse", _amtSystem.HostName);
                            }
                            else
                            {
                                description = errMsg.Format("AMTConsoleLogin_errConnectionFailedHostRefuseForceTLS", _amtSystem.HostName);
                            }
                        }
                        break;

                    case WebExceptionStatus.NameResolutionFailure:
                        {
                            description = errMsg.Format("AMTConsoleLogin_errConnectionFailedNameUnresolved", _amtSystem.HostName);
                        }
                        break;

                    case WebExceptionStatus.Timeout:
                        {
                            // The timeout text includes the port reported by AmtSystem.
                            description = errMsg.Format("AMTConsoleLogin_errConnectionFailedTimeout", _amtSystem.HostName, _amtSystem.Port.ToString());
                        }
                        break;
                }
            }

            dialog.Message = title;
            dialog.Content = description;
            addExceptionDetails(e, dialog);

            return true;
        }

        /// <summary>
        /// Generic text with host and port, followed by the exception chain.
        /// </summary>
        private bool processAsUnknownError(Exception e, ErrorDialog dialog)
        {
            String title = errMsg["AMTConsoleLogin_errConnectionFailed"];
            String description = errMsg.Format("AMTConsoleLogin_errConnectionFailedGeneralFailure", _amtSystem.HostName, _amtSystem.Port.ToString());

            dialog.Message = title;
            dialog.Content = description;
            addExceptionDetails(e, dialog);

            return true;
        }

        /// <summary>
        /// Handles the exception that occured during login process,
        /// translates exception to a meaningful message and shows it.
        /// </summary>
        /// <param name="e">Exception which describes the error.</param>
        private void HandleLoginException(Exception e)
        {
            // The error is logged before anything is shown.
            CalteRixLogWriter.Instance.WriteLog(e);

            ErrorDialog dialog = new ErrorDialog();
            ErrorMessagesResourceProxy sm = ErrorMessagesResourceProxy.Instance;

            dialog.Title = sm.Format("AMTConsole_errCaption", _brand);

            // Order matters: TLS errors first, then 401, then connection errors; the first handler
            // that returns true fills the dialog.
            if (!processAsTLSError(e, dialog) &&
                !processAsAuthorisationError(e, dialog) &&
                !processAsConnectionError(e, dialog))
            {
                processAsUnknownError(e, dialog);
            }

            dialog.Show(this);
        }
        #endregion

        #region Certificate gathering
        /// <summary>
        /// Wraps up the process of finding certificates in local storage
        /// of current workspace. Makes core of certificate binding to UI control(-s).
        /// </summary>
        void BindCertificates()
        {
            // Reads the current user's personal store read-only and binds only certificates that
            // pass IsProperCertificate. ValueMember "Certificate" makes SelectedValue the
            // X509Certificate2 itself.
            X509Store store = null;
            try
            {
                store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);

                X509Certificate2Collection collection = store.Certificates;

                List<X509Certificate2Binding> certs = new List<X509Certificate2Binding>(collection.Count);
                foreach (X509Certificate2 cert in collection)
                {
                    if (IsProperCertificate(cert))
                    {
                        certs.Add(new X509Certificate2Binding(cert));
                    }
                }
                // Only the collection is emptied; the certificates kept in the bound list stay
                // referenced through their wrappers.
                collection.Clear();

                _comboBoxCertificate.DataSource = certs;
                _comboBoxCertificate.DisplayMember = "CertificateName";
                _comboBoxCertificate.ValueMember = "Certificate";
            }
            catch (ArgumentException e)
            {
                // Any failure is logged and the combo stays unbound, so SelectedValue is null and
                // a login proceeds without a store certificate.
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            catch (CryptographicException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            catch (System.Security.SecurityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            finally
            {
                if (store != null)
                {
                    // Closed in finally, whether binding succeeded or not.
                    store.Close();
                }
            }
        }

        /// <summary>
        /// Three tests in order: the chain check must report NoError (an exception counts as
        /// failure), the certificate must be an agent or console certificate, and it must carry the
        /// key usage checked below.
        /// </summary>
        static bool IsProperCertificate(X509Certificate2 certificate)
        {
            try
            {
                if (X509ChainStatusFlags.NoError != CertificateOperations.CheckCertificate(certificate))
                    return false;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return false;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            
            if (CertificateOperations.IsAmtAgentCert(certificate) || CertificateOperations.IsAmtConsoleCert(certificate))
            {
                if (CertificateOperations.HasKeyUse(certificate, "1.3.6.1.5.5.7.3.2"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null or empty path returns true with a null certificate, meaning no client
        /// certificate. Otherwise the file is loaded with its password as Exportable. Any exception
        /// gives false and a null certificate, and shows an error box with the branded caption.
        /// </summary>
        private bool ImportCertificate(String certificatePath, String password, out X509Certificate2 certificate)
        {
            certificate = null;

            if ((certificatePath ?? "").Length == 0) return true;

            Boolean result = true;
            try
            {
                certificate = new X509Certificate2(certificatePath, password,
                    X509KeyStorageFlags.Exportable);
            }
            catch (Exception)
            {
                certificate = null;
                result = false;

                ErrorMessagesResourceProxy msg = ErrorMessagesResourceProxy.Instance;
                String message = msg.GetResourceString("AMTConsoleLogin_errCryptographicError");
                MessageBox.Show(this, message, ResourceFormatHelper.TryFormat(msg.GetResourceString("AMTConsole_errCaption"), _brand),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        private void HandleCertificates()
        {
            // Order: bind both lists, subscribe the certificate handler, preselect, then set the
            // location. Subscribing before SelectCertificate lets the preselection fill the
            // properties box and _certificateThumbprint.
            BindCertificateLocations();
            BindCertificates();
            _comboBoxCertificate.SelectedIndexChanged += new EventHandler(ComboBoxCertificate_SelectedIndexChanged);

            Boolean hasThumbprint = false;
            if ((_certificateThumbprint ?? "").Length > 0)
            {
                hasThumbprint = true;
                this.SelectCertificate(_certificateThumbprint);
            }
            else
            {
                this.SelectCertificate(null);
            }

            Boolean hasFile = false;
            if ((_certificateFileName ?? "").Length > 0)
            {
                hasFile = true;
            }

            // The store is the default, and File is chosen only when a file is given and no
            // thumbprint is. Example: path "c.pfx" with an empty thumbprint gives File; with both
            // given, the store. Each assignment fires CertificateLocationChanged and so
            // UpdateControls.
            _comboBoxLocation.SelectedValue = CertificateLocation.PersonalCertificateStorage;

            if (hasFile && !hasThumbprint)
            {
                _comboBoxLocation.SelectedValue = CertificateLocation.File;
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Validates input and performs login into AMT host or confirms properties change.
        /// </summary>
        void Login_Click(object sender, EventArgs e)
        {
            // Populate values from Login window
            _credential = new NetworkCredential(_tbUserName.Text, _tbPassword.Text, _tbDomain.Text);
            // The text boxes are copied even when disabled for current-user Kerberos.
            _certificateFileName = _tbCertificate.Text;
            _certificatePassword = _tbCertPassword.Text;

            // Flags are rebuilt from the controls: Digest, Kerberos with the current user, or
            // plain Kerberos, with the TLS bit added when checked. Other bits passed to the
            // constructor are not carried over.
            if (_radioButtonDigestAuth.Checked)
            {
                _flags = AmtAuthFlags.RALSATOR_DIGEST_AUTH;
            }
            else if (_checkBoxLoginCurrentUser.Checked)
            {
                _flags = AmtAuthFlags.RALSATOR_KERBEROS_AUTH | AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER;
            }
            else
            {
                _flags = AmtAuthFlags.RALSATOR_KERBEROS_AUTH;
            }

            if (_checkBoxForceTLS.Checked)
            {
                _flags |= AmtAuthFlags.RALSATOR_FORCE_TLS;
            }

            // Login mode connects at once; input validation runs only in properties mode.
            if (_uiMode == Mode.Login)
            {
                // Connect
                PerformAmtConnectAction();
            }
            else
            {
                // Just save properties
                _host = _textBoxHostname.Text;
                _description = _textBoxDescription.Text;

                // Only one certificate source is saved; the other source's fields are emptied so
                // the caller never gets both. The thumbprint kept is the one last set by the
                // certificate combo handler.
                if ((CertificateLocation)_comboBoxLocation.SelectedValue == CertificateLocation.PersonalCertificateStorage)
                {
                    _certificateFileName = "";
                    _certificatePassword = "";
                }
                else
                {
                    _certificateThumbprint = "";
                }

                // On failure the dialog stays open with the focus on the offending field.
                if (ValidateConnectionProps())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        void Cancel_Click(object sender, EventArgs e)
        {
            // Also reached through CancelButton (Esc). Closing raises FormClosing, which asks a
            // running attempt to stop in Login mode.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void CertificateLocationChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        void AuthMethodChanged(object sender, EventArgs e)
        {
            // Fires in both directions, because the Digest radio's Checked flips whenever the
            // Kerberos radio is chosen. Choosing Kerberos checks current-user, which in turn
            // disables the name fields.
            if (_radioButtonDigestAuth.Checked)
            {
                _checkBoxLoginCurrentUser.Checked = false;
            }
            else
            {
                _checkBoxLoginCurrentUser.Checked = true;
            }
            UpdateControls();
        }

        void CheckBoxLoginCurrentUser_CheckedChanged(object sender, EventArgs e)
        {
            // With the current Windows account nothing is typed, so the fields are disabled; their
            // text stays, and Login_Click still copies it.
            if (_checkBoxLoginCurrentUser.Checked)
            {
                _tbUserName.Enabled = false;
                _tbPassword.Enabled = false;
                _tbDomain.Enabled = false;
            }
            else
            {
                _tbUserName.Enabled = true;
                _tbPassword.Enabled = true;
                _tbDomain.Enabled = true;
            }
        }

        void _btnCertBrowse_Click(object sender, EventArgs e)
        {
            // Only fills the text box. The file is read at login by ImportCertificate, or checked
            // for existence in ValidateConnectionProps; cancelling the picker leaves the text
            // unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_AmtConsoleLogin_BrowseCertificateDefaultExt");
            openFileDialog.Filter = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_AmtConsoleLogin_BrowseCertificateFilter");
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _tbCertificate.Text = openFileDialog.FileName;
            }
        }

        void ComboBoxCertificate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null after the selection is cleared; then neither the properties text nor the
            // thumbprint changes.
            X509Certificate2 cert = _comboBoxCertificate.SelectedValue as X509Certificate2;
            if (cert != null)
            {
                WinFormsResourceProxy smgr = WinFormsResourceProxy.Instance;

                StringBuilder sb = new StringBuilder();
                sb.Append(smgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_CertProperties_IssuedTo"));
                sb.Append(cert.Subject);
                sb.Append(Environment.NewLine);
                sb.Append(smgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_CertProperties_SerialNumber"));
                sb.Append(cert.SerialNumber);
                sb.Append(Environment.NewLine);

                const String validPeriodTemplate = "RALSATOR_UI_AmtConsoleLogin_CertProperties_ValidPeriod";
                String validPeriod = smgr.GetResourceString(validPeriodTemplate);


                // The valid-period resource is formatted with NotBefore and NotAfter.
                sb.Append(ResourceFormatHelper.TryFormat(validPeriod, cert.NotBefore, cert.NotAfter));
                sb.Append(Environment.NewLine);

                sb.Append(smgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_CertProperties_IssuedBy"));
                sb.Append(cert.Issuer);
                sb.Append(Environment.NewLine);
                sb.Append(smgr.GetResourceString("RALSATOR_UI_AmtConsoleLogin_CertProperties_Thumbprint"));
                sb.Append(cert.Thumbprint);

                _textBoxProperties.Text = sb.ToString();
                // Remembered so that properties mode saves the chosen store certificate.
                _certificateThumbprint = cert.Thumbprint;
            }
        }

        // On Cancel or Close request, stop background worker.
        void AmtConsoleLogin_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Stop background worker if logging in AMT host.
            if (_uiMode == Mode.Login && _backgroundWorker.IsBusy)
            {
                // Only a request: BackgroundWork checks CancellationPending between and after
                // attempts, so a Connect call already running finishes first.
                _backgroundWorker.CancelAsync();
            }
        }

        // Once dialog closes, remove background worker.
        void AmtConsoleLogin_FormClosed(Object sender, FormClosedEventArgs e)
        {
            if (_uiMode == Mode.Login)
            {
                // ExitThread ends the message loop of the thread showing this dialog. The loop
                // below then pumps messages itself every 100 ms until the worker stops, so the
                // worker's completion can be delivered before it is disposed.
                Application.ExitThread();

                while (_backgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                _backgroundWorker.Dispose();
                _backgroundWorker = null;
            }
        }
        #endregion

        #region Validation
        private bool ValidateConnectionProps()
        {
            // Checks run in a fixed order and stop at the first failure: description, host
            // present, host well formed, Kerberos domain, user name, certificate file. After the
            // message box, the failing field's tab is selected and the field focused.
            ErrorMessagesResourceProxy errorMgr = ErrorMessagesResourceProxy.Instance;
            String message = null;
            Control control = null;
            TabPage tab = null;

            // Validate Description
            if (_hideConnectionTab == false && (_description == null || _description.Length == 0))
            {
                message = errorMgr.GetResourceString("AMTConsoleLogin_errDescriptionNotSpecified");
                control = _textBoxDescription;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Connection)];
            }

            // Validate IP/Hostname
            else if (_hideConnectionTab == false && (_host == null || _host.Length == 0))
            {
                message = errorMgr.GetResourceString("AMTConsoleLogin_errHostNotSpecified");
                control = _textBoxHostname;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Connection)];
            }
            else if (_hideConnectionTab == false && UriHostNameType.Unknown == Uri.CheckHostName(_host))
            {
                message = errorMgr.GetResourceString("AMTConsoleLogin_errInvalidHostName");
                control = _textBoxHostname;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Connection)];
            }

            // Validate Domain
            else if (Credentials.Domain != null && Credentials.Domain.Length != 0 && (_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) != 0 && (_flags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) == 0 && UriHostNameType.Unknown == Uri.CheckHostName(Credentials.Domain))
            {
                message = errorMgr.GetResourceString("AMTConsoleLogin_errInvalidDomainName");
                control = _tbDomain;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Credentials)];
            }

            // Validate Username
            else if (ValidateUsername(Credentials.UserName, _flags) == false)
            {
                // The message names the rule set that was applied, Kerberos or Digest.
                message = ((_flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) > 0)
                    ? errorMgr.GetResourceString("AMTConsoleLogin_errInvalidKerberosUserName")
                    : errorMgr.GetResourceString("AMTConsoleLogin_errInvalidDigestUserName");
                control = _tbUserName;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Credentials)];
            }

            // Validate cert file
            else if (_certificateFileName != null && _certificateFileName.Length != 0 && ValidateCertificateFile(_certificateFileName) == false)
            {
                message = errorMgr.GetResourceString("AMTConsoleLogin_errCertFileNotFound");
                control = _tbCertificate;
                tab = this._tabControlLogin.TabPages[GetTabIndex(Tab.Certificate)];
            }

            // Handle errors
            if (message != null)
            {
                MessageBox.Show(this,
                                message,
                                ResourceFormatHelper.TryFormat(errorMgr.GetResourceString("AMTConsole_errCaption"), this._brand),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // tab comes from GetTabIndex. Connection errors arise only when that page is
                // present, so the index there is 0, not -1.
                this._tabControlLogin.SelectedTab = tab;
                control.Focus();
                return false;
            }

            return true;
        }

        // Digest username:
        // must not contain: ',' ':' '"' '<' '>' '&'
        // kerberose username:
        // must not contain: ';' ':' '"' '<' '>' '*' '+' '=' '\' '|' '?' ','
        private static bool ValidateUsername(String name, AmtAuthFlags flags)
        {
            // An empty name passes. Kerberos with the current user passes whatever text is left in
            // the box. Otherwise the Kerberos bit picks the character rules.
            if (name == null || name.Length == 0)
            {
                return true;
            }

            if ((flags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) != 0 && (flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) != 0)
            {
                return true;
            }

            if ((flags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) == 0)
            {
                return ValidateDigestUser(name);
            }
            else
            {
                return ValidateKerberosUser(name);
            }
        }

        private static bool ValidateKerberosUser(String name)
        {
            // Twelve characters are rejected; any other character, including a space or non-ASCII
            // text, passes.
            Char[] invalidChars = { ';', ':', '"', '<', '>', '*', '+', '=', '\\', '|', '?', ',' };

            if (name.IndexOfAny(invalidChars) != -1)
            {
                return false;
            }

            return true;
        }

        private static bool ValidateDigestUser(String name)
        {
            // Six characters are rejected first, then the name must be printable ASCII. Example:
            // "user 1" fails on the space, "user1" passes.
            Char[] invalidChars = { ',', ':', '"', '<', '>', '&' };

            if (name.IndexOfAny(invalidChars) != -1)
            {
                return false;
            }

            return ValidateAsciiString(name);
        }

        private static bool ValidateAsciiString(String name)
        {
            for (int i = 0; i < name.Length; i++)
            {
                // '!' to '~' is printable ASCII without the space, so a space, a control character
                // or any non-ASCII character fails.
                if (name[i] < '!' || name[i] > '~')
                {
                    return false;
                }
            }

            return true;
        }

        private static bool ValidateCertificateFile(String fname)
        {
            try
            {
                // File.Exists returns false for invalid or inaccessible paths; the catch maps
                // anything that still throws to false.
                return File.Exists(fname);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private int GetTabIndex(Tab tab)
        {
            // Mirrors OnLoad's removal of page 0: without the Connection page, Credentials is 0
            // and Certificate is 1, and Connection has no page (-1).
            if (_uiMode == Mode.Login || _hideConnectionTab == true)
            {
                switch (tab)
                {
                    case Tab.Connection:
                        return -1;

                    case Tab.Credentials:
                        return 0;

                    case Tab.Certificate:
                        return 1;
                }
            }
            else
            {
                switch (tab)
                {
                    case Tab.Connection:
                        return 0;

                    case Tab.Credentials:
                        return 1;

                    case Tab.Certificate:
                        return 2;
                }
            }

            return -1;
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, if one was created, before the base class
            // disposes the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmtConsoleLogin));
            this._groupBoxAuthMethod = new System.Windows.Forms.GroupBox();
            this._radioButtonKerberosAuth = new System.Windows.Forms.RadioButton();
            this._radioButtonDigestAuth = new System.Windows.Forms.RadioButton();
            this._groupBoxLogin = new System.Windows.Forms.GroupBox();
            this._checkBoxForceTLS = new System.Windows.Forms.CheckBox();
            this._checkBoxLoginCurrentUser = new System.Windows.Forms.CheckBox();
            this._lblDomain = new System.Windows.Forms.Label();
            this._tbDomain = new System.Windows.Forms.TextBox();
            this._lblPassword = new System.Windows.Forms.Label();
            this._lblUserName = new System.Windows.Forms.Label();
            this._tbPassword = new System.Windows.Forms.TextBox();
            this._tbUserName = new System.Windows.Forms.TextBox();
            this._btnLogin = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._groupClientCertificate = new System.Windows.Forms.GroupBox();
            this._textBoxProperties = new System.Windows.Forms.TextBox();
            this._lblProperties = new System.Windows.Forms.Label();
            this._comboBoxCertificate = new System.Windows.Forms.ComboBox();
            this._lblCertificate2 = new System.Windows.Forms.Label();
            this._comboBoxLocation = new System.Windows.Forms.ComboBox();
            this._lblLocation = new System.Windows.Forms.Label();
            this._btnCertBrowse = new System.Windows.Forms.Button();
            this._tbCertPassword = new System.Windows.Forms.TextBox();
            this._lblCertificatePassword = new System.Windows.Forms.Label();
            this._tbCertificate = new System.Windows.Forms.TextBox();
            this._lblCertificate = new System.Windows.Forms.Label();
            this._tabControlLogin = new System.Windows.Forms.TabControl();
            this._tabPageConnection = new System.Windows.Forms.TabPage();
            this._groupConnection = new System.Windows.Forms.GroupBox();
            this._textBoxDescription = new System.Windows.Forms.TextBox();
            this._textBoxHostname = new System.Windows.Forms.TextBox();
            this._lblDescription = new System.Windows.Forms.Label();
            this._lblHostname = new System.Windows.Forms.Label();
            this._tabPageCredentials = new System.Windows.Forms.TabPage();
            this._tabPageCertificate = new System.Windows.Forms.TabPage();
            this._groupBoxAuthMethod.SuspendLayout();
            this._groupBoxLogin.SuspendLayout();
            this._groupClientCertificate.SuspendLayout();
            this._tabControlLogin.SuspendLayout();
            this._tabPageConnection.SuspendLayout();
            this._groupConnection.SuspendLayout();
            this._tabPageCredentials.SuspendLayout();
            this._tabPageCertificate.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxAuthMethod
            // 
            this._groupBoxAuthMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxAuthMethod.Controls.Add(this._radioButtonKerberosAuth);
            this._groupBoxAuthMethod.Controls.Add(this._radioButtonDigestAuth);
            this._groupBoxAuthMethod.Location = new System.Drawing.Point(6, 6);
            this._groupBoxAuthMethod.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this._groupBoxAuthMethod.Name = "_groupBoxAuthMethod";
            this._groupBoxAuthMethod.Padding = new System.Windows.Forms.Padding(6, 11, 3, 11);
            this._groupBoxAuthMethod.Size = new System.Drawing.Size(310, 79);
            this._groupBoxAuthMethod.TabIndex = 0;
            this._groupBoxAuthMethod.TabStop = false;
            this._groupBoxAuthMethod.Text = "Authentication method1";
            // 
            // _radioButtonKerberosAuth
            // 
            this._radioButtonKerberosAuth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._radioButtonKerberosAuth.AutoSize = true;
            this._radioButtonKerberosAuth.Location = new System.Drawing.Point(9, 49);
            this._radioButtonKerberosAuth.Name = "_radioButtonKerberosAuth";
            this._radioButtonKerberosAuth.Size = new System.Drawing.Size(143, 17);
            this._radioButtonKerberosAuth.TabIndex = 1;
            this._radioButtonKerberosAuth.TabStop = true;
            this._radioButtonKerberosAuth.Text = "&Kerberos authentication1";
            this._radioButtonKerberosAuth.UseVisualStyleBackColor = true;
            // 
            // _radioButtonDigestAuth
            // 
            this._radioButtonDigestAuth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._radioButtonDigestAuth.AutoSize = true;
            this._radioButtonDigestAuth.Checked = true;
            this._radioButtonDigestAuth.Location = new System.Drawing.Point(9, 23);
            this._radioButtonDigestAuth.Name = "_radioButtonDigestAuth";
            this._radioButtonDigestAuth.Size = new System.Drawing.Size(131, 17);
            this._radioButtonDigestAuth.TabIndex = 0;
            this._radioButtonDigestAuth.TabStop = true;
            this._radioButtonDigestAuth.Text = "&Digest authentication1";
            this._radioButtonDigestAuth.UseVisualStyleBackColor = true;
            // 
            // _groupBoxLogin
            // 
            this._groupBoxLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxLogin.Controls.Add(this._checkBoxForceTLS);
            this._groupBoxLogin.Controls.Add(this._checkBoxLoginCurrentUser);
            this._groupBoxLogin.Controls.Add(this._lblDomain);
            this._groupBoxLogin.Controls.Add(this._tbDomain);
            this._groupBoxLogin.Controls.Add(this._lblPassword);
            this._groupBoxLogin.Controls.Add(this._lblUserName);
            this._groupBoxLogin.Controls.Add(this._tbPassword);
            this._groupBoxLogin.Controls.Add(this._tbUserName);
            this._groupBoxLogin.Location = new System.Drawing.Point(6, 95);
            this._groupBoxLogin.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this._groupBoxLogin.Name = "_groupBoxLogin";
            this._groupBoxLogin.Padding = new System.Windows.Forms.Padding(6, 11, 11, 11);
            this._groupBoxLogin.Size = new System.Drawing.Size(310, 185);
            this._groupBoxLogin.TabIndex = 1;
            this._groupBoxLogin.TabStop = false;
            this._groupBoxLogin.Text = "Login to <hostname>";
            // 
            // _checkBoxForceTLS
            // 
            this._checkBoxForceTLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._checkBoxForceTLS.Location = new System.Drawing.Point(9, 141);
            this._checkBoxForceTLS.Margin = new System.Windows.Forms.Padding(0);
            this._checkBoxForceTLS.Name = "_checkBoxForceTLS";
            this._checkBoxForceTLS.Size = new System.Drawing.Size(290, 30);
            this._checkBoxForceTLS.TabIndex = 7;
            this._checkBoxForceTLS.Text = "Force using secured connection through &TLS1";
            this._checkBoxForceTLS.UseVisualStyleBackColor = true;
            // 
            // _checkBoxLoginCurrentUser
            // 
            this._checkBoxLoginCurrentUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._checkBoxLoginCurrentUser.Location = new System.Drawing.Point(9, 112);
            this._checkBoxLoginCurrentUser.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this._checkBoxLoginCurrentUser.Name = "_checkBoxLoginCurrentUser";
            this._checkBoxLoginCurrentUser.Size = new System.Drawing.Size(290, 30);
            this._checkBoxLoginCurrentUser.TabIndex = 6;
            this._checkBoxLoginCurrentUser.Text = "Login using current &windows account1";
            this._checkBoxLoginCurrentUser.UseVisualStyleBackColor = true;
            this._checkBoxLoginCurrentUser.CheckedChanged += new System.EventHandler(this.CheckBoxLoginCurrentUser_CheckedChanged);
            // 
            // _lblDomain
            // 
            this._lblDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._lblDomain.AutoSize = true;
            this._lblDomain.Location = new System.Drawing.Point(6, 87);
            this._lblDomain.Name = "_lblDomain";
            this._lblDomain.Size = new System.Drawing.Size(52, 13);
            this._lblDomain.TabIndex = 4;
            this._lblDomain.Text = "Do&main:1";
            // 
            // _tbDomain
            // 
            this._tbDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbDomain.Location = new System.Drawing.Point(113, 84);
            this._tbDomain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this._tbDomain.MaxLength = 255;
            this._tbDomain.Name = "_tbDomain";
            this._tbDomain.Size = new System.Drawing.Size(183, 20);
            this._tbDomain.TabIndex = 5;
            // 
            // _lblPassword
            // 
            this._lblPassword.AutoSize = true;
            this._lblPassword.Location = new System.Drawing.Point(6, 56);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.Size = new System.Drawing.Size(62, 13);
            this._lblPassword.TabIndex = 2;
            this._lblPassword.Text = "&Password:1";
            // 
            // _lblUserName
            // 
            this._lblUserName.AutoSize = true;
            this._lblUserName.Location = new System.Drawing.Point(6, 26);
            this._lblUserName.Name = "_lblUserName";
            this._lblUserName.Size = new System.Drawing.Size(67, 13);
            this._lblUserName.TabIndex = 0;
            this._lblUserName.Text = "&User name:1";
            // 
            // _tbPassword
            // 
            this._tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbPassword.Location = new System.Drawing.Point(113, 53);
            this._tbPassword.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this._tbPassword.MaxLength = 127;
            this._tbPassword.Name = "_tbPassword";
            this._tbPassword.PasswordChar = '*';
            this._tbPassword.Size = new System.Drawing.Size(183, 20);
            this._tbPassword.TabIndex = 3;
            // 
            // _tbUserName
            // 
            this._tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbUserName.Location = new System.Drawing.Point(113, 23);
            this._tbUserName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this._tbUserName.MaxLength = 20;
            this._tbUserName.Name = "_tbUserName";
            this._tbUserName.Size = new System.Drawing.Size(183, 20);
            this._tbUserName.TabIndex = 1;
            // 
            // _btnLogin
            // 
            this._btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this._btnLogin.Location = new System.Drawing.Point(164, 326);
            this._btnLogin.Name = "_btnLogin";
            this._btnLogin.Size = new System.Drawing.Size(82, 23);
            this._btnLogin.TabIndex = 1;
            this._btnLogin.Text = "Login1";
            this._btnLogin.UseVisualStyleBackColor = true;
            this._btnLogin.Click += new System.EventHandler(this.Login_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(252, 326);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(82, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel1";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // _groupClientCertificate
            // 
            this._groupClientCertificate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._groupClientCertificate.Controls.Add(this._textBoxProperties);
            this._groupClientCertificate.Controls.Add(this._lblProperties);
            this._groupClientCertificate.Controls.Add(this._comboBoxCertificate);
            this._groupClientCertificate.Controls.Add(this._lblCertificate2);
            this._groupClientCertificate.Controls.Add(this._comboBoxLocation);
            this._groupClientCertificate.Controls.Add(this._lblLocation);
            this._groupClientCertificate.Controls.Add(this._btnCertBrowse);
            this._groupClientCertificate.Controls.Add(this._tbCertPassword);
            this._groupClientCertificate.Controls.Add(this._lblCertificatePassword);
            this._groupClientCertificate.Controls.Add(this._tbCertificate);
            this._groupClientCertificate.Controls.Add(this._lblCertificate);
            this._groupClientCertificate.Location = new System.Drawing.Point(6, 17);
            this._groupClientCertificate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this._groupClientCertificate.Name = "_groupClientCertificate";
            this._groupClientCertificate.Padding = new System.Windows.Forms.Padding(6, 11, 11, 11);
            this._groupClientCertificate.Size = new System.Drawing.Size(310, 256);
            this._groupClientCertificate.TabIndex = 0;
            this._groupClientCertificate.TabStop = false;
            this._groupClientCertificate.Text = "Client Certificate1";
            // 
            // _textBoxProperties
            // 
            this._textBoxProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxProperties.BackColor = System.Drawing.SystemColors.Window;
            this._textBoxProperties.Location = new System.Drawing.Point(9, 142);
            this._textBoxProperties.Multiline = true;
            this._textBoxProperties.Name = "_textBoxProperties";
            this._textBoxProperties.ReadOnly = true;
            this._textBoxProperties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._textBoxProperties.Size = new System.Drawing.Size(295, 100);
            this._textBoxProperties.TabIndex = 10;
            // 
            // _lblProperties
            // 
            this._lblProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblProperties.AutoSize = true;
            this._lblProperties.Location = new System.Drawing.Point(6, 119);
            this._lblProperties.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this._lblProperties.Name = "_lblProperties";
            this._lblProperties.Size = new System.Drawing.Size(63, 13);
            this._lblProperties.TabIndex = 9;
            this._lblProperties.Text = "&Properties:1";
            // 
            // _comboBoxCertificate
            // 
            this._comboBoxCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxCertificate.FormattingEnabled = true;
            this._comboBoxCertificate.Location = new System.Drawing.Point(89, 85);
            this._comboBoxCertificate.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this._comboBoxCertificate.Name = "_comboBoxCertificate";
            this._comboBoxCertificate.Size = new System.Drawing.Size(190, 21);
            this._comboBoxCertificate.TabIndex = 6;
            // 
            // _lblCertificate2
            // 
            this._lblCertificate2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCertificate2.AutoSize = true;
            this._lblCertificate2.Location = new System.Drawing.Point(6, 88);
            this._lblCertificate2.Name = "_lblCertificate2";
            this._lblCertificate2.Size = new System.Drawing.Size(63, 13);
            this._lblCertificate2.TabIndex = 5;
            this._lblCertificate2.Text = "&Certificate:1";
            // 
            // _comboBoxLocation
            // 
            this._comboBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxLocation.FormattingEnabled = true;
            this._comboBoxLocation.Location = new System.Drawing.Point(89, 29);
            this._comboBoxLocation.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this._comboBoxLocation.Name = "_comboBoxLocation";
            this._comboBoxLocation.Size = new System.Drawing.Size(190, 21);
            this._comboBoxLocation.TabIndex = 1;
            // 
            // _lblLocation
            // 
            this._lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblLocation.AutoSize = true;
            this._lblLocation.Location = new System.Drawing.Point(6, 32);
            this._lblLocation.Name = "_lblLocation";
            this._lblLocation.Size = new System.Drawing.Size(57, 13);
            this._lblLocation.TabIndex = 0;
            this._lblLocation.Text = "&Location:1";
            // 
            // _btnCertBrowse
            // 
            this._btnCertBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCertBrowse.AutoSize = true;
            this._btnCertBrowse.Location = new System.Drawing.Point(281, 58);
            this._btnCertBrowse.Name = "_btnCertBrowse";
            this._btnCertBrowse.Size = new System.Drawing.Size(26, 23);
            this._btnCertBrowse.TabIndex = 4;
            this._btnCertBrowse.Text = "...";
            this._btnCertBrowse.UseVisualStyleBackColor = true;
            this._btnCertBrowse.Click += new System.EventHandler(this._btnCertBrowse_Click);
            // 
            // _tbCertPassword
            // 
            this._tbCertPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbCertPassword.Location = new System.Drawing.Point(89, 90);
            this._tbCertPassword.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this._tbCertPassword.MaxLength = 127;
            this._tbCertPassword.Name = "_tbCertPassword";
            this._tbCertPassword.PasswordChar = '*';
            this._tbCertPassword.Size = new System.Drawing.Size(190, 20);
            this._tbCertPassword.TabIndex = 8;
            // 
            // _lblCertificatePassword
            // 
            this._lblCertificatePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCertificatePassword.AutoSize = true;
            this._lblCertificatePassword.Location = new System.Drawing.Point(6, 93);
            this._lblCertificatePassword.Name = "_lblCertificatePassword";
            this._lblCertificatePassword.Size = new System.Drawing.Size(62, 13);
            this._lblCertificatePassword.TabIndex = 7;
            this._lblCertificatePassword.Text = "Pa&ssword:1";
            // 
            // _tbCertificate
            // 
            this._tbCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbCertificate.Location = new System.Drawing.Point(89, 60);
            this._tbCertificate.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this._tbCertificate.MaxLength = 260;
            this._tbCertificate.Name = "_tbCertificate";
            this._tbCertificate.Size = new System.Drawing.Size(190, 20);
            this._tbCertificate.TabIndex = 3;
            // 
            // _lblCertificate
            // 
            this._lblCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCertificate.AutoSize = true;
            this._lblCertificate.Location = new System.Drawing.Point(6, 63);
            this._lblCertificate.Name = "_lblCertificate";
            this._lblCertificate.Size = new System.Drawing.Size(63, 13);
            this._lblCertificate.TabIndex = 2;
            this._lblCertificate.Text = "&Certificate:1";
            // 
            // _tabControlLogin
            // 
            this._tabControlLogin.Controls.Add(this._tabPageConnection);
            this._tabControlLogin.Controls.Add(this._tabPageCredentials);
            this._tabControlLogin.Controls.Add(this._tabPageCertificate);
            this._tabControlLogin.Location = new System.Drawing.Point(9, 9);
            this._tabControlLogin.Name = "_tabControlLogin";
            this._tabControlLogin.SelectedIndex = 0;
            this._tabControlLogin.Size = new System.Drawing.Size(330, 313);
            this._tabControlLogin.TabIndex = 0;
            // 
            // _tabPageConnection
            // 
            this._tabPageConnection.Controls.Add(this._groupConnection);
            this._tabPageConnection.Location = new System.Drawing.Point(4, 22);
            this._tabPageConnection.Name = "_tabPageConnection";
            this._tabPageConnection.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageConnection.Size = new System.Drawing.Size(322, 287);
            this._tabPageConnection.TabIndex = 2;
            this._tabPageConnection.Text = "Connection1";
            this._tabPageConnection.UseVisualStyleBackColor = true;
            // 
            // _groupConnection
            // 
            this._groupConnection.Controls.Add(this._textBoxDescription);
            this._groupConnection.Controls.Add(this._textBoxHostname);
            this._groupConnection.Controls.Add(this._lblDescription);
            this._groupConnection.Controls.Add(this._lblHostname);
            this._groupConnection.Location = new System.Drawing.Point(6, 6);
            this._groupConnection.Name = "_groupConnection";
            this._groupConnection.Size = new System.Drawing.Size(310, 100);
            this._groupConnection.TabIndex = 0;
            this._groupConnection.TabStop = false;
            this._groupConnection.Text = "Intel AMT Connection1";
            // 
            // _textBoxDescription
            // 
            this._textBoxDescription.Location = new System.Drawing.Point(115, 26);
            this._textBoxDescription.MaxLength = 128;
            this._textBoxDescription.Name = "_textBoxDescription";
            this._textBoxDescription.Size = new System.Drawing.Size(189, 20);
            this._textBoxDescription.TabIndex = 1;
            // 
            // _textBoxHostname
            // 
            this._textBoxHostname.Location = new System.Drawing.Point(115, 60);
            this._textBoxHostname.MaxLength = 255;
            this._textBoxHostname.Name = "_textBoxHostname";
            this._textBoxHostname.Size = new System.Drawing.Size(189, 20);
            this._textBoxHostname.TabIndex = 1;
            // 
            // _lblDescription
            // 
            this._lblDescription.AutoSize = true;
            this._lblDescription.Location = new System.Drawing.Point(6, 29);
            this._lblDescription.Name = "_lblDescription";
            this._lblDescription.Size = new System.Drawing.Size(69, 13);
            this._lblDescription.TabIndex = 0;
            this._lblDescription.Text = "Description1:";
            // 
            // _lblHostname
            // 
            this._lblHostname.AutoSize = true;
            this._lblHostname.Location = new System.Drawing.Point(6, 63);
            this._lblHostname.Name = "_lblHostname";
            this._lblHostname.Size = new System.Drawing.Size(79, 13);
            this._lblHostname.TabIndex = 0;
            this._lblHostname.Text = "IP/Hostname1:";
            // 
            // _tabPageCredentials
            // 
            this._tabPageCredentials.Controls.Add(this._groupBoxAuthMethod);
            this._tabPageCredentials.Controls.Add(this._groupBoxLogin);
            this._tabPageCredentials.Location = new System.Drawing.Point(4, 22);
            this._tabPageCredentials.Name = "_tabPageCredentials";
            this._tabPageCredentials.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageCredentials.Size = new System.Drawing.Size(322, 287);
            this._tabPageCredentials.TabIndex = 0;
            this._tabPageCredentials.Text = "Credentials1";
            this._tabPageCredentials.UseVisualStyleBackColor = true;
            // 
            // _tabPageCertificate
            // 
            this._tabPageCertificate.Controls.Add(this._groupClientCertificate);
            this._tabPageCertificate.Location = new System.Drawing.Point(4, 22);
            this._tabPageCertificate.Name = "_tabPageCertificate";
            this._tabPageCertificate.Padding = new System.Windows.Forms.Padding(3);
            this._tabPageCertificate.Size = new System.Drawing.Size(322, 287);
            this._tabPageCertificate.TabIndex = 1;
            this._tabPageCertificate.Text = "Certificate1";
            this._tabPageCertificate.UseVisualStyleBackColor = true;
            // 
            // AmtConsoleLogin
            // 
            this.AcceptButton = this._btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(343, 358);
            this.Controls.Add(this._tabControlLogin);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AmtConsoleLogin";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CalteRix AMT Console Login1";
            this._groupBoxAuthMethod.ResumeLayout(false);
            this._groupBoxAuthMethod.PerformLayout();
            this._groupBoxLogin.ResumeLayout(false);
            this._groupBoxLogin.PerformLayout();
            this._groupClientCertificate.ResumeLayout(false);
            this._groupClientCertificate.PerformLayout();
            this._tabControlLogin.ResumeLayout(false);
            this._tabPageConnection.ResumeLayout(false);
            this._groupConnection.ResumeLayout(false);
            this._groupConnection.PerformLayout();
            this._tabPageCredentials.ResumeLayout(false);
            this._tabPageCertificate.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Public properties
        /// <summary>
        /// Set only by Login_Click in properties mode; in Login mode it stays null.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// In Login mode this stays the constructor's host, since the host box sits on the removed
        /// page.
        /// </summary>
        public string Host
        {
            get
            {
                return _host;
            }
        }

        /// <summary>
        /// Replaced by a new NetworkCredential on each Login click; ValidateConnectionProps reads
        /// the domain and user name through it.
        /// </summary>
        public NetworkCredential Credentials
        {
            get
            {
                return _credential;
            }
        }

        /// <summary>
        /// Emptied when properties mode saves a store certificate.
        /// </summary>
        public string CertFileName
        {
            get
            {
                return _certificateFileName;
            }
        }

        public string CertPassword
        {
            get
            {
                return _certificatePassword;
            }
        }

        /// <summary>
        /// Emptied when properties mode saves a file certificate; otherwise the last combo
        /// selection or the constructor's value.
        /// </summary>
        public string CertThumbpring
        {
            get
            {
                return _certificateThumbprint;
            }
        }

        /// <summary>
        /// The raw flag bits as Login_Click last built them, or as passed to the constructor if
        /// Login was never clicked.
        /// </summary>
        public uint Flags
        {
            get
            {
                return (uint)_flags;
            }
        }
        #endregion

        #region Private controls
        private GroupBox _groupBoxAuthMethod;
        private GroupBox _groupBoxLogin;
        private Button _btnLogin;
        private Button _btnCancel;
        private RadioButton _radioButtonKerberosAuth;
        private RadioButton _radioButtonDigestAuth;
        private Label _lblPassword;
        private Label _lblUserName;
        private TextBox _tbPassword;
        private TextBox _tbUserName;
        private Label _lblDomain;
        private TextBox _tbDomain;
        private CheckBox _checkBoxLoginCurrentUser;
        private GroupBox _groupClientCertificate;
        private Label _lblCertificate;
        private TextBox _tbCertPassword;
        private Label _lblCertificatePassword;
        /// <summary>
        /// Its text reaches _certificateFileName only in Login_Click.
        /// </summary>
        private TextBox _tbCertificate;
        private Button _btnCertBrowse;
        private CheckBox _checkBoxForceTLS;
        private ComboBox _comboBoxLocation;
        private Label _lblLocation;
        private Label _lblProperties;
        private ComboBox _comboBoxCertificate;
        private Label _lblCertificate2;
        private TextBox _textBoxProperties;
        /// <summary>
        /// Pages are added as Connection, Credentials, Certificate; OnLoad's RemoveAt(0) and
        /// GetTabIndex both depend on Connection being first.
        /// </summary>
        private TabControl _tabControlLogin;
        private TabPage _tabPageCredentials;
        private TabPage _tabPageCertificate;
    
        private TabPage _tabPageConnection;
        private GroupBox _groupConnection;
        private TextBox _textBoxHostname;
        private Label _lblHostname;
        private TextBox _textBoxDescription;
        private Label _lblDescription;

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
