/*
 * Main window of a desktop site crawler. It checks a licence and trial state, lets the user pick
 * start addresses and a link depth, fetches pages asynchronously, and shows sites with phrase
 * matches, the link queue and errors. The constructor shows a splash on its own thread, checks the
 * key, file date and registry, and then runs FirstLoad to build the controls. A crawl runs
 * btnSearch_Click, StartSearch, DelegateCaller and fetchCallback, which queues found links for
 * ProcessQueue to fetch again. The static stop flag, the start and end counters, queueURLS and
 * resultsList are shared by these steps, and three timers poll resources, connectivity and the
 * stop flag.
 */
namespace Crawler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Messaging;
    using System.Threading;
    using System.Windows.Forms;
    using Utilities;
    using Crawler.App_Code;
    using velteNex.App_Code;
    using velteNex;
    using Register;
    using KeyGenerator;
    using Timer = System.Windows.Forms.Timer;
    public class CrawlerForm : Form {
        /// <summary>
        /// Directory of the executing assembly taken from CodeBase, which is in URI form, so the
        /// result starts with the file: scheme. FirstLoad strips that prefix from m_app_path, but
        /// this field is passed to mnuContents_Click as it was built.
        /// </summary>
        private string m_help_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
        /// <summary>
        /// Registry subkey that CheckForKey looks for and creates. Build and mnuRegistration_Click
        /// write "True" into it under the value names strKey and strValue.
        /// </summary>
        private string strSubKey = @"Software\MicrSoft\TextType";
        /// <summary>
        /// Registry location handed to clsLicense.ReadFromRegistry. The constructor compares the
        /// date read from it with the date kept in the licence file.
        /// </summary>
        private string strSubDateKey = @"Software\MicAppII\Zone";
        private string strKey = "Wiz";
        private string strValue = "Validate";
        /// <summary>
        /// Set only on the path where the file date and registry date match. Build reads it when
        /// the registration dialog is cancelled: above zero the form still loads, otherwise Dispose
        /// ends the process.
        /// </summary>
        private int daysRemaining = 0;
        /// <summary>
        /// Replaced on every fetch in DelegateCaller, so it holds only the latest WebFetch;
        /// fetchCallback aborts that one's fetchThread when the crawl is over.
        /// </summary>
        private velteNex.App_Code.WebFetch WF;
        private Thread splashThread;
        /// <summary>
        /// Created and shown by SplashScreen on splashThread, not on the UI thread, so the
        /// constructor can keep working while it shows.
        /// </summary>
        private Register.frmSplash splash;
        private PerformanceCounter cpuCounter;
        private PerformanceCounter ramCounter;
        /// <summary>
        /// Links found by fetches. fetchCallback enqueues them, mirrored row for row in
        /// listViewQueued; ProcessQueue dequeues them; the stop paths and ResetMain clear them.
        /// </summary>
        private Queue queueURLS;
        /// <summary>
        /// Results of the latest fetch. DelegateCaller creates a new list and fetchCallback
        /// overwrites it through EndInvoke, then clears it once the rows, tree and save threads are
        /// fed.
        /// </summary>
        private List<velteNex.App_Code.SearchResult> resultsList;
        /// <summary>
        /// Pairs loaded from Crawl_URL.xml by PopulateUrlDropdown; only the values are shown in
        /// ddlWeb.
        /// </summary>
        private Dictionary<string, string> listItems = new Dictionary<string, string>();
        private KeyGenerator.clsLicenseKeySingleton clsLicense;
        private string m_app_path = string.Concat(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), @"\Data");
        private string single_url = string.Empty;
        private List<string> multiple_urls = new List<string>();
        /// <summary>
        /// Counts connectivity checks since the last LAN or proxy result. Autodial is tried only
        /// when it reads 0, so after one attempt further disconnected ticks only count up, until a
        /// LAN or proxy flag resets it.
        /// </summary>
        private int nFirstTimeCheckConnection = 0;
        private MenuItem menuItemFile;
        private MenuItem menuItemExit;
        private MenuItem menuItemOptions;
        private MenuItem menuItemSettings;
        private MainMenu mainMenu;
        private ToolBar toolBarMain;
        private ImageList imageList2;
        private float nFreeMemory;
        private int nCPUUsage;
        /// <summary>
        /// One cached icon per image in imageListPercentage (indexes 0 to 10). The CPUUsage setter
        /// fills each slot on first use and reuses it afterwards.
        /// </summary>
        private Icon[] cpuIcons = new Icon[11];
        private System.ComponentModel.IContainer components;
        private StatusBar statusBar;
        private ToolBarButton toolBarButtonPause;
        private ToolBarButton toolBarButtonStop;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButtonDeleteAll;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButtonSettings;
        private MenuItem menuItemAbout;
        private ToolBar toolBarWeb;
        private TabControl tabControlRightView;
        private ComboBox ddlWeb;
        private int nSleepFetchTime;
        private string[] strExcludeWords;
        private string[] strExcludeFiles;
        private string[] strExcludeHosts;
        private int nLastRequestCount;
        private int nSleepConnectTime;
        private int nWebDepth;
        private TabPage tabPageThreads;
        private ListView listViewThreads;
        private ColumnHeader columnHeaderTHreadID;
        private ColumnHeader columnHeaderThreadURL;
        private ColumnHeader columnHeaderThreadDepth;
        private ColumnHeader columnHeaderThreadAction;
        private ImageList imageList3;
        private ToolBarButton toolBarButton4;
        private Button buttonGo;
        private ImageList imageList4;
        private ToolBarButton toolBarButtonContinue;
        private TabPage tabPageErrors;
        private Splitter splitter3;
        private TextBox textBoxErrorDescription;
        private ListView listViewErrors;
        private ContextMenu contextMenuBrowse;
        private MenuItem menuItemBrowseHttp;
        private StatusBarPanel statusBarPanelErrors;
        private ImageList imageList1;
        private ColumnHeader columnHeaderDate;
        private Timer timerMem;
        private MenuItem menuItem1;
        private MenuItem menuItemInclusions;
        private MenuItem menuItemExclusions;
        private MenuItem menuItemPerformance;
        private MenuItem menuItemHelp;
        private ContextMenu contextMenuNavigate;
        private ContextMenu contextMenuSettings;
        private MenuItem menuItemSettingsFileMatches;
        private MenuItem menuItemSettingsOutput;
        private MenuItem menuItemSettingsConnections;
        private MenuItem menuItemCopy;
        private MenuItem menuItemPaste;
        private MenuItem menuItemCut;
        private MenuItem menuItemDelete;
        private MenuItem menuItemSettingsAdvanced;
        private MenuItem menuItemHttp;
        private StatusBarPanel statusBarPanelCPU;
        private Timer timerConnectionInfo;
        private ImageList imageListPercentage;
        private StatusBarPanel statusBarPanelInfo;
        private MenuItem menuItem2;
        private MenuItem menuItem4;
        private MenuItem mnuSearchList;
        private MenuItem mnuSearchPhrases;
        private RadioButton rdoCurrentSite;
        private RadioButton rdoAllSites;
        private Button btnSearch;
        private Button btnBrowse;
        private ComboBox comboEmbeddedURLs;
        private Label lblTarget;
        private Label lblEmbedded;
        private TabPage tabViolations;
        private ColorDialog colorDialog1;
        private TreeView treeViolations;
        private MenuItem mnuSave;
        private MenuItem mnuBrowse;
        private MenuItem mnuCrawl;
        private Button btnRefresh;
        private MenuItem mnuREfresh;
        private MenuItem menuItem3;
        private MenuItem menuItem6;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem7;
        private PictureBox pictureBoxSpider;
        private MenuItem menuViolations;
        private MenuItem menuItem12;
        private PictureBox pictureBoxSpider_2;
        private MenuItem menuErrors;
        private MenuItem menuItemHistory;
        private MenuItem menuHits;
        private MenuItem menuItem17;
        private MenuItem menuItem18;
        private TabPage tabPageUrlQueue;
        private ListView listViewQueued;
        private ColumnHeader columnHeader1;
        private MenuItem menuItem19;
        private ColumnHeader columnHeaderErrorDescr;
        private MenuItem menuClearHistory;
        private MenuItem menuItem24;
        private StatusBarPanel statusBarPanelMem;
        private MenuItem menuItem11;
        private MenuItem mnuRegistration;
        private MenuItem mnuContents;
        private MenuItem mnuResume;
        private MenuItem mnuPause;
        private MenuItem menuItem16;
        private MenuItem mnuStop;
        private ContextMenuStrip contextMenuStripURLQueue;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ContextMenuStrip contextMenuStripErrors;
        private ToolStripMenuItem toolStripMenuErrorCopy;
        private ContextMenuStrip contextMenuStripSites;
        private ToolStripMenuItem toolStripMenuItemSitesCopy;
        private Timer timerStop;
        /// <summary>
        /// Win32 call that returns nonzero when a connection exists and writes the connection-type
        /// bits into lpdwFlags, which the methods below test one by one.
        /// </summary>
        [DllImport("wininet", EntryPoint="InternetGetConnectedState")]
        public static extern int InternetGetConnectedState(ref int lpdwFlags, int dwReserved);
        /// <summary>
        /// Win32 call asking the system to dial a connection. ConnectionInfo calls it with flags 1
        /// and no parent window, and treats a nonzero return as a reason to read the state again.
        /// </summary>
        [DllImport("wininet", EntryPoint="InternetAutodial")]
        public static extern int InternetAutodial(int dwFlags, int hwndParent);
        private MenuItem menuItem5;

        /// <summary>
        /// Backed by the static Util.errCount, which fetchCallback also increments directly.
        /// Setting the property refreshes the status panel as well, for example 3 shows "3 Errors";
        /// mnuClear_Click resets it to 0.
        /// </summary>
        private int ErrorCount {
            get {
                return Util.errCount;
            }
            set {
                Util.errCount = value;
                this.statusBarPanelErrors.Text = Util.errCount.ToString() + " Errors";
            }
        }

        /// <summary>
        /// Set every timerMem tick from the Memory counter. The setter writes the panel text, for
        /// example 512 becomes "512 MB RAM Available".
        /// </summary>
        private float FreeMemory {
            get {
                return this.nFreeMemory;
            }
            set {
                this.nFreeMemory = value;
                this.statusBarPanelMem.Text = this.nFreeMemory.ToString() + " MB RAM Available";
            }
        }

        private int CPUUsage {
            get {
                return this.nCPUUsage;
            }
            set {
                try {
                    this.nCPUUsage = value;
                    this.statusBarPanelCPU.Text = "CPU usage " + this.nCPUUsage.ToString() + "%";
                    // value / 10 picks one of the 11 images in imageListPercentage, for example
                    // 57% -> image 5 and 100% -> image 10. An out-of-range index is swallowed and
                    // keeps the old icon. Each icon's native handle is made once and kept.
                    if (this.cpuIcons[value / 10] == null)
                        this.cpuIcons[value / 10] = Icon.FromHandle(((Bitmap)this.imageListPercentage.Images[value / 10]).GetHicon());
                    this.statusBarPanelCPU.Icon = this.cpuIcons[value / 10];
                }
                catch {
                }
            }
        }

        private int SleepFetchTime {
            get {
                return this.nSleepFetchTime;
            }
            set {
                this.nSleepFetchTime = value;
            }
        }

        /// <summary>
        /// ExcludeWords, ExcludeFiles and ExcludeHosts hold semicolon-split setting strings filled
        /// once by InitValues when the form loads.
        /// </summary>
        private string[] ExcludeWords {
            get {
                return this.strExcludeWords;
            }
            set {
                this.strExcludeWords = value;
            }
        }

        private string[] ExcludeFiles {
            get {
                return this.strExcludeFiles;
            }
            set {
                this.strExcludeFiles = value;
            }
        }

        private string[] ExcludeHosts {
            get {
                return this.strExcludeHosts;
            }
            set {
                this.strExcludeHosts = value;
            }
        }

        private int LastRequestCount {
            get {
                return this.nLastRequestCount;
            }
            set {
                this.nLastRequestCount = value;
            }
        }

        private int SleepConnectTime {
            get {
                return this.nSleepConnectTime;
            }
            set {
                this.nSleepConnectTime = value;
            }
        }

        private int WebDepth {
            get {
                return this.nWebDepth;
            }
            set {
                this.nWebDepth = value;
            }
        }

        /// <summary>
        /// Order matters here. The static stop flags are cleared, the splash starts, DelayStart
        /// blocks this thread, and only then is the licence state read. Each branch aborts the
        /// splash before any dialog or message so both don't show at once.
        /// </summary>
        public CrawlerForm()
        {            
            string location = "";
            string licenseKey = "";
            string sysCodeDate = "";
            string newCodeDate = "";            

            // This timer gets an interval but no Tick handler and is not started.
            Timer timer4StatusUpdate = new Timer();
            timer4StatusUpdate.Interval = 2000;

            clsSettings.IsStop = false;
            clsSettings.IsStopShowing = false;
            clsSettings.IsStopButtonShowing = false;

            // A background thread, so a splash still open at shutdown does not keep the process
            // alive.
            this.splashThread = new Thread(new ThreadStart(SplashScreen));
            this.splashThread.IsBackground = true;
            this.splashThread.Name = "Splash";
            splashThread.Start();
            DelayStart();

            clsLicense = KeyGenerator.clsLicenseKeySingleton.GetInstance();

            // No stored key counts as a first run. A key is created, and the date is written to
            // the file and the same value to the registry, so the date comparison below matches on
            // the next start. The form then loads without the registration dialog.
            if (!clsLicense.CheckForKey())
            {
                clsLicense.CreateKey();
                newCodeDate = clsLicense.WriteDateToFile();
                clsLicense.WriteDateToRegistry(newCodeDate);

                try
                {
                    if (this.splashThread.IsAlive)
                        this.splashThread.Abort();
                }
                catch
                {
                }

                FirstLoad();
                LoadSaveMenuItems();
            }
            else
            {
                //check for key                
                location = clsLicense.ReadKey();

                // A key shorter than 3 characters means trial mode. Matching file and registry
                // dates allow a normal Build with the days left. Differing dates show the licence
                // message and pass true, so frmRegister opens in its expired form.
                if (location == "" || location.Length < 3)
                {
                    //check date
                    sysCodeDate = clsLicense.ReadFromFile();
                    newCodeDate = clsLicense.ReadFromRegistry(strSubDateKey);

                    if (sysCodeDate == newCodeDate)
                    {                        
                        try
                        {
                            if (this.splashThread.IsAlive)
                                this.splashThread.Abort();
                        }
                        catch
                        {
                            //the thread is not active                            
                        }

                        daysRemaining = clsLicense.TimeRemaining(sysCodeDate);
                        Build(false);
                        LoadSaveMenuItems();
                    }
                    else
                    {
                        try
                        {
                            if (this.splashThread.IsAlive)
                                this.splashThread.Abort();
                        }
                        catch
                        {
                            //the thread is not active
                        }
                        MessageBox.Show("Please enter License Key \n" + "to continue using this program.");
                        Build(true);
                        LoadSaveMenuItems();
                    }
                }
                else if (location.Length == 16)
                {
                    try
                    {
                        if (this.splashThread.IsAlive)
                            this.splashThread.Abort();
                    }
                    catch
                    {
                        //the thread is not active
                    }

                    Build(false);
                    LoadSaveMenuItems();
                }
                else
                {
                    // Any other key length, 3 to 15 or over 16, only closes the splash; FirstLoad
                    // does not run on this path.
                    try
                    {
                        if (this.splashThread.IsAlive)
                            this.splashThread.Abort();
                    }
                    catch
                    {
                        //the thread is not active                        
                    }
                }
            }
        }

        /// <summary>
        /// If clsSettings.IsRegistered is set, or CheckForKey finds the registry values, the form
        /// just loads. Otherwise frmRegister asks for a key. Cancel loads only while daysRemaining
        /// is above 0; any other result writes "True" under both value names and loads.
        /// </summary>
        private void Build(bool timeExpired)
        {
            if (!clsSettings.IsRegistered)
            {
                if (!this.CheckForKey())
                {
                    frmRegister registryForm;
                    if (!timeExpired)
                    {
                        registryForm = new frmRegister();
                        registryForm.ShowDialog();
                    }
                    else
                    {
                        registryForm = new frmRegister(true);
                        registryForm.ShowDialog();
                    }

                    if (registryForm.DialogResult == DialogResult.Cancel)
                    {
                        if (daysRemaining > 0)
                            FirstLoad();
                        else
                            this.Dispose();
                    }
                    else
                    {
                        clsRegistry reg = new clsRegistry();
                        reg.WriteValidationToRegistry(this.strSubKey, this.strKey, "True");
                        reg.WriteValidationToRegistry(this.strSubKey, this.strValue, "True");
                        FirstLoad();
                    }
                }
                else
                {
                    FirstLoad();
                }
            }
            else
            {
                FirstLoad();
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because PopulateUrlDropdown fills ddlWeb and
        /// comboEmbeddedURLs. The first Replace turns "file:\C:\App\Data" into "C:\App\Data". The
        /// second handles a capitalised "File:\" prefix.
        /// </summary>
        private void FirstLoad()
        {
            this.InitializeComponent();
            this.queueURLS = new Queue();
            this.cpuCounter = new PerformanceCounter();
            // This counter is built from category and counter name in one call; cpuCounter gets
            // the same three settings through its properties just below.
            this.ramCounter = new PerformanceCounter("Memory", "Available MBytes");
            this.cpuCounter.CategoryName = "Processor";
            this.cpuCounter.CounterName = "% Processor Time";
            this.cpuCounter.InstanceName = "_Total";
            m_app_path = m_app_path.Replace("file:\\", "").Replace("file:", "");
            m_app_path = m_app_path.Replace("File:\\", "");
            this.PopulateUrlDropdown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            // Every dispose of this form ends the process with exit code 0, including the normal
            // one after closing. Under Mono the finalizer would dispose it again while the process
            // ends, and that second exit stalls the shutdown.
            GC.SuppressFinalize(this);
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Designer layout: menus, toolbars, status panels, the four result tabs and the address
        /// and level combos. Tab indexes 0 to 3 are Sites, Phrase Matches, Queue and Errors, the
        /// order LoadSaveMenuItems and BeginSaveProcess rely on. timerMem (2 s) and
        /// timerConnectionInfo (15 s) are enabled here. timerStop has no interval set, so it uses
        /// the Timer default of 100 ms once btnSearch_Click starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.MenuItem menuItemClearList;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrawlerForm));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuSearchList = new System.Windows.Forms.MenuItem();
            this.mnuSearchPhrases = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItemHistory = new System.Windows.Forms.MenuItem();
            this.menuClearHistory = new System.Windows.Forms.MenuItem();
            this.menuErrors = new System.Windows.Forms.MenuItem();
            this.menuViolations = new System.Windows.Forms.MenuItem();
            this.menuHits = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuBrowse = new System.Windows.Forms.MenuItem();
            this.mnuCrawl = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.mnuResume = new System.Windows.Forms.MenuItem();
            this.mnuPause = new System.Windows.Forms.MenuItem();
            this.mnuStop = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.mnuREfresh = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItemOptions = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemInclusions = new System.Windows.Forms.MenuItem();
            this.menuItemExclusions = new System.Windows.Forms.MenuItem();
            this.menuItemPerformance = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuRegistration = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.mnuContents = new System.Windows.Forms.MenuItem();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.toolBarButtonContinue = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPause = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDeleteAll = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSettings = new System.Windows.Forms.ToolBarButton();
            this.contextMenuSettings = new System.Windows.Forms.ContextMenu();
            this.menuItemSettingsFileMatches = new System.Windows.Forms.MenuItem();
            this.menuItemSettingsOutput = new System.Windows.Forms.MenuItem();
            this.menuItemSettingsConnections = new System.Windows.Forms.MenuItem();
            this.menuItemSettingsAdvanced = new System.Windows.Forms.MenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanelInfo = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelErrors = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelCPU = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelMem = new System.Windows.Forms.StatusBarPanel();
            this.toolBarWeb = new System.Windows.Forms.ToolBar();
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuBrowse = new System.Windows.Forms.ContextMenu();
            this.menuItemBrowseHttp = new System.Windows.Forms.MenuItem();
            this.menuItemHttp = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.tabControlRightView = new System.Windows.Forms.TabControl();
            this.tabPageThreads = new System.Windows.Forms.TabPage();
            this.listViewThreads = new System.Windows.Forms.ListView();
            this.columnHeaderTHreadID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderThreadDepth = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderThreadAction = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderThreadURL = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripSites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSitesCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.tabViolations = new System.Windows.Forms.TabPage();
            this.treeViolations = new TreeView();
            this.tabPageUrlQueue = new System.Windows.Forms.TabPage();
            this.listViewQueued = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripURLQueue = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageErrors = new System.Windows.Forms.TabPage();
            this.textBoxErrorDescription = new System.Windows.Forms.TextBox();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.listViewErrors = new System.Windows.Forms.ListView();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderErrorDescr = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripErrors = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuErrorCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlWeb = new System.Windows.Forms.ComboBox();
            this.contextMenuNavigate = new System.Windows.Forms.ContextMenu();
            this.menuItemCut = new System.Windows.Forms.MenuItem();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItemPaste = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timerMem = new System.Windows.Forms.Timer(this.components);
            this.imageListPercentage = new System.Windows.Forms.ImageList(this.components);
            this.timerConnectionInfo = new System.Windows.Forms.Timer(this.components);
            this.rdoCurrentSite = new System.Windows.Forms.RadioButton();
            this.rdoAllSites = new System.Windows.Forms.RadioButton();
            this.comboEmbeddedURLs = new System.Windows.Forms.ComboBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblEmbedded = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pictureBoxSpider_2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSpider = new System.Windows.Forms.PictureBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.timerStop = new System.Windows.Forms.Timer(this.components);
            menuItemClearList = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCPU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMem)).BeginInit();
            this.tabControlRightView.SuspendLayout();
            this.tabPageThreads.SuspendLayout();
            this.contextMenuStripSites.SuspendLayout();
            this.tabViolations.SuspendLayout();
            this.tabPageUrlQueue.SuspendLayout();
            this.contextMenuStripURLQueue.SuspendLayout();
            this.tabPageErrors.SuspendLayout();
            this.contextMenuStripErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpider_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpider)).BeginInit();
            this.SuspendLayout();
            // 
            // menuItemClearList
            // 
            menuItemClearList.Index = 7;
            menuItemClearList.Text = "&Clear List";
            menuItemClearList.Click += new System.EventHandler(this.mnuClear_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItem2,
            this.menuItem3,
            this.menuItem19,
            this.menuItemOptions,
            this.menuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.mnuSave,
            this.menuItemExit});
            this.menuItemFile.Text = "&File";
            this.menuItemFile.Select += new System.EventHandler(this.menuItemFile_Select);
            this.menuItemFile.Click += new System.EventHandler(this.menuItemFile_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSearchList,
            this.mnuSearchPhrases,
            this.menuItem17,
            this.menuItemHistory});
            this.menuItem4.Text = "&Open";
            // 
            // mnuSearchList
            // 
            this.mnuSearchList.Index = 0;
            this.mnuSearchList.Text = "Spiders\' &Optimization List";
            this.mnuSearchList.Click += new System.EventHandler(this.mnuSearchList_Click);
            // 
            // mnuSearchPhrases
            // 
            this.mnuSearchPhrases.Index = 1;
            this.mnuSearchPhrases.RadioCheck = true;
            this.mnuSearchPhrases.Text = "&Search Phrases List";
            this.mnuSearchPhrases.Click += new System.EventHandler(this.mnuSearchPhrases_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 2;
            this.menuItem17.Text = "-";
            // 
            // menuItemHistory
            // 
            this.menuItemHistory.Index = 3;
            this.menuItemHistory.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuClearHistory,
            this.menuErrors,
            this.menuViolations,
            this.menuHits});
            this.menuItemHistory.Text = "&History";
            // 
            // menuClearHistory
            // 
            this.menuClearHistory.Index = 0;
            this.menuClearHistory.Text = "&Clear All History";
            this.menuClearHistory.Click += new System.EventHandler(this.menuClearHistory_Click);
            // 
            // menuErrors
            // 
            this.menuErrors.Index = 1;
            this.menuErrors.Text = "&Errors List";
            this.menuErrors.Click += new System.EventHandler(this.menuErrors_Click);
            // 
            // menuViolations
            // 
            this.menuViolations.Index = 2;
            this.menuViolations.Text = "&Phrase Matchs Found";
            this.menuViolations.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // menuHits
            // 
            this.menuHits.Index = 3;
            this.menuHits.Text = "&Web Site Hits";
            this.menuHits.Click += new System.EventHandler(this.menuHits_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Index = 1;
            this.mnuSave.Text = "&Save As";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 2;
            this.menuItemExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuBrowse,
            this.mnuCrawl,
            this.menuItem18,
            this.mnuResume,
            this.mnuPause,
            this.mnuStop,
            this.menuItem16,
            menuItemClearList,
            this.mnuREfresh});
            this.menuItem2.Text = "&Actions";
            // 
            // mnuBrowse
            // 
            this.mnuBrowse.Index = 0;
            this.mnuBrowse.Text = "&Browse";
            this.mnuBrowse.Click += new System.EventHandler(this.mnuBrowse_Click);
            // 
            // mnuCrawl
            // 
            this.mnuCrawl.Index = 1;
            this.mnuCrawl.Text = "&Crawl";
            this.mnuCrawl.Click += new System.EventHandler(this.mnuCrawl_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 2;
            this.menuItem18.Text = "-";
            // 
            // mnuResume
            // 
            this.mnuResume.Enabled = false;
            this.mnuResume.Index = 3;
            this.mnuResume.Text = "R&esume Spiders\' Crawl";
            this.mnuResume.Visible = true;
            this.mnuResume.Click += new System.EventHandler(this.mnuResume_Click);
            // 
            // mnuPause
            // 
            this.mnuPause.Enabled = false;
            this.mnuPause.Index = 4;
            this.mnuPause.Text = "&Pause Spider";
            this.mnuPause.Visible = true;
            this.mnuPause.Click += new System.EventHandler(this.mnuPause_Click);
            // 
            // mnuStop
            // 
            this.mnuStop.Enabled = false;
            this.mnuStop.Index = 5;
            this.mnuStop.Text = "&Stop Spider";
            this.mnuStop.Visible = true;
            this.mnuStop.Click += new System.EventHandler(this.mnuStop_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 6;
            this.menuItem16.Text = "-";
            this.menuItem16.Visible = true;
            // 
            // mnuREfresh
            // 
            this.mnuREfresh.Index = 8;
            this.mnuREfresh.Text = "&Refresh";
            this.mnuREfresh.Click += new System.EventHandler(this.mnuREfresh_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem7,
            this.menuItem6,
            this.menuItem24,
            this.menuItem12});
            this.menuItem3.Text = "&Mail Services";
            this.menuItem3.Visible = false;
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 0;
            this.menuItem7.Text = "&Add Reciepients";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8,
            this.menuItem9,
            this.menuItem10});
            this.menuItem6.Text = "&Configure Mail";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 0;
            this.menuItem8.Text = "&Scheduling";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "&Auto Send";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "&Manual Send";
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 2;
            this.menuItem24.Text = "&Manage Accounts";
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 3;
            this.menuItem12.Text = "&Send Mail";
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 3;
            this.menuItem19.Text = "&Reports";
            this.menuItem19.Visible = false;
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.Index = 4;
            this.menuItemOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSettings,
            this.menuItem1,
            this.menuItemInclusions,
            this.menuItemExclusions,
            this.menuItemPerformance,
            this.menuItem11,
            this.mnuRegistration});
            this.menuItemOptions.Text = "&Options";
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Index = 0;
            this.menuItemSettings.Text = "&Settings...";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuItemInclusions
            // 
            this.menuItemInclusions.Index = 2;
            this.menuItemInclusions.Text = "&Incusions";
            this.menuItemInclusions.Click += new System.EventHandler(this.menuItemInclusions_Click);
            // 
            // menuItemExclusions
            // 
            this.menuItemExclusions.Index = 3;
            this.menuItemExclusions.Text = "&Exclusions";
            this.menuItemExclusions.Click += new System.EventHandler(this.menuItemExclusions_Click);
            // 
            // menuItemPerformance
            // 
            this.menuItemPerformance.Index = 4;
            this.menuItemPerformance.Text = "&Performance";
            this.menuItemPerformance.Click += new System.EventHandler(this.menuItemPerformance_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 5;
            this.menuItem11.Text = "-";
            // 
            // mnuRegistration
            // 
            this.mnuRegistration.Index = 6;
            this.mnuRegistration.Text = "Registration";
            this.mnuRegistration.Click += new System.EventHandler(this.mnuRegistration_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 5;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout,
            this.mnuContents});
            this.menuItemHelp.Text = "&Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Text = "&About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // mnuContents
            // 
            this.mnuContents.Index = 1;
            this.mnuContents.Text = "&Contents";
            this.mnuContents.Click += new System.EventHandler(this.mnuContents_Click);
            // 
            // toolBarMain
            // 
            this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonContinue,
            this.toolBarButtonPause,
            this.toolBarButtonStop,
            this.toolBarButton1,
            this.toolBarButtonDeleteAll,
            this.toolBarButton2,
            this.toolBarButtonSettings});
            this.toolBarMain.ButtonSize = new System.Drawing.Size(16, 16);
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageList = this.imageList2;
            this.toolBarMain.Location = new System.Drawing.Point(0, 0);
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(984, 28);
            this.toolBarMain.TabIndex = 0;
            this.toolBarMain.Visible = true;
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // toolBarButtonContinue
            // 
            this.toolBarButtonContinue.Enabled = false;
            this.toolBarButtonContinue.ImageIndex = 0;
            this.toolBarButtonContinue.Name = "toolBarButtonContinue";
            this.toolBarButtonContinue.ToolTipText = "Resume Spiders\' crawling";
            // 
            // toolBarButtonPause
            // 
            this.toolBarButtonPause.Enabled = false;
            this.toolBarButtonPause.ImageIndex = 1;
            this.toolBarButtonPause.Name = "toolBarButtonPause";
            this.toolBarButtonPause.ToolTipText = "Pause Spider";
            // 
            // toolBarButtonStop
            // 
            this.toolBarButtonStop.Enabled = false;
            this.toolBarButtonStop.ImageIndex = 2;
            this.toolBarButtonStop.Name = "toolBarButtonStop";
            this.toolBarButtonStop.ToolTipText = "Stop Spider";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonDeleteAll
            // 
            this.toolBarButtonDeleteAll.ImageIndex = 3;
            this.toolBarButtonDeleteAll.Name = "toolBarButtonDeleteAll";
            this.toolBarButtonDeleteAll.ToolTipText = "Clear all lists";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonSettings
            // 
            this.toolBarButtonSettings.DropDownMenu = this.contextMenuSettings;
            this.toolBarButtonSettings.ImageIndex = 4;
            this.toolBarButtonSettings.Name = "toolBarButtonSettings";
            this.toolBarButtonSettings.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonSettings.ToolTipText = "Show settings form";
            // 
            // contextMenuSettings
            // 
            this.contextMenuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSettingsFileMatches,
            this.menuItemSettingsOutput,
            this.menuItemSettingsConnections,
            this.menuItemSettingsAdvanced});
            // 
            // menuItemSettingsFileMatches
            // 
            this.menuItemSettingsFileMatches.Index = 0;
            this.menuItemSettingsFileMatches.Text = "&MIME types...";
            // 
            // menuItemSettingsOutput
            // 
            this.menuItemSettingsOutput.Index = 1;
            this.menuItemSettingsOutput.Text = "&Output...";
            // 
            // menuItemSettingsConnections
            // 
            this.menuItemSettingsConnections.Index = 2;
            this.menuItemSettingsConnections.Text = "&Connections...";
            // 
            // menuItemSettingsAdvanced
            // 
            this.menuItemSettingsAdvanced.Index = 3;
            this.menuItemSettingsAdvanced.Text = "&Advanced...";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 518);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelInfo,
            this.statusBarPanelErrors,
            this.statusBarPanelCPU,
            this.statusBarPanelMem});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(984, 23);
            this.statusBar.TabIndex = 1;
            this.statusBar.Text = "Ready";
            // 
            // statusBarPanelInfo
            // 
            this.statusBarPanelInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelInfo.Name = "statusBarPanelInfo";
            this.statusBarPanelInfo.Width = 666;
            // 
            // statusBarPanelErrors
            // 
            this.statusBarPanelErrors.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelErrors.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusBarPanelErrors.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelErrors.Icon")));
            this.statusBarPanelErrors.Name = "statusBarPanelErrors";
            this.statusBarPanelErrors.ToolTipText = "View errors count";
            this.statusBarPanelErrors.Width = 31;
            // 
            // statusBarPanelCPU
            // 
            this.statusBarPanelCPU.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelCPU.Icon")));
            this.statusBarPanelCPU.Name = "statusBarPanelCPU";
            this.statusBarPanelCPU.ToolTipText = "CPU usage";
            this.statusBarPanelCPU.Width = 110;
            // 
            // statusBarPanelMem
            // 
            this.statusBarPanelMem.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelMem.Icon")));
            this.statusBarPanelMem.Name = "statusBarPanelMem";
            this.statusBarPanelMem.Width = 160;
            // 
            // toolBarWeb
            // 
            this.toolBarWeb.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarWeb.ButtonSize = new System.Drawing.Size(50, 26);
            this.toolBarWeb.DropDownArrows = true;
            this.toolBarWeb.ImageList = this.imageList4;
            this.toolBarWeb.Location = new System.Drawing.Point(0, 28);
            this.toolBarWeb.Name = "toolBarWeb";
            this.toolBarWeb.ShowToolTips = true;
            this.toolBarWeb.Size = new System.Drawing.Size(984, 32);
            this.toolBarWeb.TabIndex = 2;
            this.toolBarWeb.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarWeb_ButtonDropDown);
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Teal;
            this.imageList4.Images.SetKeyName(0, "");
            // 
            // contextMenuBrowse
            // 
            this.contextMenuBrowse.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemBrowseHttp});
            // 
            // menuItemBrowseHttp
            // 
            this.menuItemBrowseHttp.Index = 0;
            this.menuItemBrowseHttp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHttp,
            this.menuItem5});
            this.menuItemBrowseHttp.Text = "&Http(s)";
            // 
            // menuItemHttp
            // 
            this.menuItemHttp.Index = 0;
            this.menuItemHttp.Text = "&http://";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // tabControlRightView
            // 
            this.tabControlRightView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlRightView.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlRightView.Controls.Add(this.tabPageThreads);
            this.tabControlRightView.Controls.Add(this.tabViolations);
            this.tabControlRightView.Controls.Add(this.tabPageUrlQueue);
            this.tabControlRightView.Controls.Add(this.tabPageErrors);
            this.tabControlRightView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlRightView.HotTrack = true;
            this.tabControlRightView.ImageList = this.imageList3;
            this.tabControlRightView.Location = new System.Drawing.Point(0, 211);
            this.tabControlRightView.Name = "tabControlRightView";
            this.tabControlRightView.SelectedIndex = 0;
            this.tabControlRightView.ShowToolTips = true;
            this.tabControlRightView.Size = new System.Drawing.Size(984, 301);
            this.tabControlRightView.TabIndex = 7;
            this.tabControlRightView.Tag = "Main Tab";
            this.tabControlRightView.SelectedIndexChanged += new System.EventHandler(this.tabControlRightView_SelectedIndexChanged);
            // 
            // tabPageThreads
            // 
            this.tabPageThreads.Controls.Add(this.listViewThreads);
            this.tabPageThreads.ImageIndex = 12;
            this.tabPageThreads.Location = new System.Drawing.Point(4, 26);
            this.tabPageThreads.Name = "tabPageThreads";
            this.tabPageThreads.Size = new System.Drawing.Size(976, 271);
            this.tabPageThreads.TabIndex = 3;
            this.tabPageThreads.Text = "Sites Marked by Spider";
            this.tabPageThreads.ToolTipText = "Sites the spider has identified as violators";
            this.tabPageThreads.UseVisualStyleBackColor = true;
            // 
            // listViewThreads
            // 
            this.listViewThreads.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listViewThreads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTHreadID,
            this.columnHeaderThreadDepth,
            this.columnHeaderThreadAction,
            this.columnHeaderThreadURL});
            this.listViewThreads.ContextMenuStrip = this.contextMenuStripSites;
            this.listViewThreads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewThreads.FullRowSelect = true;
            this.listViewThreads.GridLines = true;
            this.listViewThreads.HideSelection = false;
            this.listViewThreads.Location = new System.Drawing.Point(0, 0);
            this.listViewThreads.MultiSelect = false;
            this.listViewThreads.Name = "listViewThreads";
            this.listViewThreads.Size = new System.Drawing.Size(976, 271);
            this.listViewThreads.SmallImageList = this.imageList3;
            this.listViewThreads.TabIndex = 0;
            this.listViewThreads.UseCompatibleStateImageBehavior = false;
            this.listViewThreads.View = System.Windows.Forms.View.Details;
            this.listViewThreads.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewThreads_MouseDoubleClick);
            this.listViewThreads.SelectedIndexChanged += new System.EventHandler(this.listViewThreads_SelectedIndexChanged);
            // 
            // columnHeaderTHreadID
            // 
            this.columnHeaderTHreadID.Text = "Target Web Site Origin";
            this.columnHeaderTHreadID.Width = 143;
            // 
            // columnHeaderThreadDepth
            // 
            this.columnHeaderThreadDepth.Text = "Embedded Hyperlink Search Level";
            this.columnHeaderThreadDepth.Width = 196;
            // 
            // columnHeaderThreadAction
            // 
            this.columnHeaderThreadAction.Text = "Current Status";
            this.columnHeaderThreadAction.Width = 166;
            // 
            // columnHeaderThreadURL
            // 
            this.columnHeaderThreadURL.Text = "Target Web Address";
            this.columnHeaderThreadURL.Width = 470;
            // 
            // contextMenuStripSites
            // 
            this.contextMenuStripSites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSitesCopy});
            this.contextMenuStripSites.Name = "contextMenuStripSites";
            this.contextMenuStripSites.Size = new System.Drawing.Size(103, 26);
            // 
            // toolStripMenuItemSitesCopy
            // 
            this.toolStripMenuItemSitesCopy.Name = "toolStripMenuItemSitesCopy";
            this.toolStripMenuItemSitesCopy.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItemSitesCopy.Text = "Copy";
            this.toolStripMenuItemSitesCopy.ToolTipText = "Click to Copy";
            this.toolStripMenuItemSitesCopy.Click += new System.EventHandler(this.toolStripMenuItemSitesCopy_Click);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "");
            this.imageList3.Images.SetKeyName(1, "");
            this.imageList3.Images.SetKeyName(2, "");
            this.imageList3.Images.SetKeyName(3, "");
            this.imageList3.Images.SetKeyName(4, "");
            this.imageList3.Images.SetKeyName(5, "");
            this.imageList3.Images.SetKeyName(6, "");
            this.imageList3.Images.SetKeyName(7, "");
            this.imageList3.Images.SetKeyName(8, "");
            this.imageList3.Images.SetKeyName(9, "Network_Map.ico");
            this.imageList3.Images.SetKeyName(10, "Spider.jpg");
            this.imageList3.Images.SetKeyName(11, "MultiplePagesHH.bmp");
            this.imageList3.Images.SetKeyName(12, "TaskHH.bmp");
            this.imageList3.Images.SetKeyName(13, "FindHH.bmp");
            this.imageList3.Images.SetKeyName(14, "Settings.ico");
            this.imageList3.Images.SetKeyName(15, "info.ico");
            this.imageList3.Images.SetKeyName(16, "hotplug.ico");
            // 
            // tabViolations
            // 
            this.tabViolations.Controls.Add(this.treeViolations);
            this.tabViolations.ImageIndex = 15;
            this.tabViolations.Location = new System.Drawing.Point(4, 26);
            this.tabViolations.Name = "tabViolations";
            this.tabViolations.Size = new System.Drawing.Size(976, 271);
            this.tabViolations.TabIndex = 6;
            this.tabViolations.Text = "Phrase Matches Found";
            this.tabViolations.ToolTipText = "List of possible fraud violations";
            this.tabViolations.UseVisualStyleBackColor = true;
            // 
            // treeViolations
            // 
            this.treeViolations.Location = new System.Drawing.Point(8, 3);
            this.treeViolations.Name = "treeViolations";
            this.treeViolations.ShowNodeToolTips = true;
            this.treeViolations.Size = new System.Drawing.Size(960, 286);
            this.treeViolations.TabIndex = 0;
            this.treeViolations.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViolations_AfterSelect);
            // 
            // tabPageUrlQueue
            // 
            this.tabPageUrlQueue.Controls.Add(this.listViewQueued);
            this.tabPageUrlQueue.ImageIndex = 16;
            this.tabPageUrlQueue.Location = new System.Drawing.Point(4, 26);
            this.tabPageUrlQueue.Name = "tabPageUrlQueue";
            this.tabPageUrlQueue.Size = new System.Drawing.Size(976, 271);
            this.tabPageUrlQueue.TabIndex = 7;
            this.tabPageUrlQueue.Text = "Web Site url\'s in queue";
            this.tabPageUrlQueue.ToolTipText = "Web sites spider will visit";
            this.tabPageUrlQueue.UseVisualStyleBackColor = true;
            // 
            // listViewQueued
            // 
            this.listViewQueued.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listViewQueued.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewQueued.ContextMenuStrip = this.contextMenuStripURLQueue;
            this.listViewQueued.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewQueued.FullRowSelect = true;
            this.listViewQueued.GridLines = true;
            this.listViewQueued.HideSelection = false;
            this.listViewQueued.Location = new System.Drawing.Point(0, 0);
            this.listViewQueued.MultiSelect = false;
            this.listViewQueued.Name = "listViewQueued";
            this.listViewQueued.Size = new System.Drawing.Size(976, 271);
            this.listViewQueued.SmallImageList = this.imageList3;
            this.listViewQueued.TabIndex = 1;
            this.listViewQueued.UseCompatibleStateImageBehavior = false;
            this.listViewQueued.View = System.Windows.Forms.View.Details;
            this.listViewQueued.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewQueued_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Web Address";
            this.columnHeader1.Width = 626;
            // 
            // contextMenuStripURLQueue
            // 
            this.contextMenuStripURLQueue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy});
            this.contextMenuStripURLQueue.Name = "contextMenuStripURLQueue";
            this.contextMenuStripURLQueue.Size = new System.Drawing.Size(103, 26);
            this.contextMenuStripURLQueue.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripURLQueue_Opening);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.ToolTipText = "Click to Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // tabPageErrors
            // 
            this.tabPageErrors.Controls.Add(this.textBoxErrorDescription);
            this.tabPageErrors.Controls.Add(this.splitter3);
            this.tabPageErrors.Controls.Add(this.listViewErrors);
            this.tabPageErrors.ImageIndex = 7;
            this.tabPageErrors.Location = new System.Drawing.Point(4, 26);
            this.tabPageErrors.Name = "tabPageErrors";
            this.tabPageErrors.Size = new System.Drawing.Size(976, 271);
            this.tabPageErrors.TabIndex = 4;
            this.tabPageErrors.Text = "Errors";
            this.tabPageErrors.ToolTipText = "View reported errors";
            this.tabPageErrors.UseVisualStyleBackColor = true;
            // 
            // textBoxErrorDescription
            // 
            this.textBoxErrorDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxErrorDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxErrorDescription.Location = new System.Drawing.Point(0, 209);
            this.textBoxErrorDescription.Multiline = true;
            this.textBoxErrorDescription.Name = "textBoxErrorDescription";
            this.textBoxErrorDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxErrorDescription.Size = new System.Drawing.Size(976, 62);
            this.textBoxErrorDescription.TabIndex = 2;
            this.textBoxErrorDescription.WordWrap = false;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 206);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(976, 3);
            this.splitter3.TabIndex = 1;
            this.splitter3.TabStop = false;
            // 
            // listViewErrors
            // 
            this.listViewErrors.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderErrorDescr});
            this.listViewErrors.ContextMenuStrip = this.contextMenuStripErrors;
            this.listViewErrors.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.GridLines = true;
            this.listViewErrors.HideSelection = false;
            this.listViewErrors.Location = new System.Drawing.Point(0, 0);
            this.listViewErrors.MultiSelect = false;
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.Size = new System.Drawing.Size(976, 206);
            this.listViewErrors.TabIndex = 0;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            this.listViewErrors.SelectedIndexChanged += new System.EventHandler(this.listViewErrors_SelectedIndexChanged);
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 380;
            // 
            // columnHeaderErrorDescr
            // 
            this.columnHeaderErrorDescr.Text = "Error Description";
            this.columnHeaderErrorDescr.Width = 580;
            // 
            // contextMenuStripErrors
            // 
            this.contextMenuStripErrors.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuErrorCopy});
            this.contextMenuStripErrors.Name = "contextMenuStripErrors";
            this.contextMenuStripErrors.Size = new System.Drawing.Size(103, 26);
            // 
            // toolStripMenuErrorCopy
            // 
            this.toolStripMenuErrorCopy.Name = "toolStripMenuErrorCopy";
            this.toolStripMenuErrorCopy.Size = new System.Drawing.Size(102, 22);
            this.toolStripMenuErrorCopy.Text = "Copy";
            this.toolStripMenuErrorCopy.ToolTipText = "Click to Copy";
            this.toolStripMenuErrorCopy.Click += new System.EventHandler(this.toolStripMenuErrorCopy_Click);
            // 
            // ddlWeb
            // 
            this.ddlWeb.AllowDrop = true;
            this.ddlWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlWeb.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ddlWeb.ContextMenu = this.contextMenuNavigate;
            this.ddlWeb.ItemHeight = 13;
            this.ddlWeb.Location = new System.Drawing.Point(156, 59);
            this.ddlWeb.MaxDropDownItems = 20;
            this.ddlWeb.Name = "ddlWeb";
            this.ddlWeb.Size = new System.Drawing.Size(634, 21);
            this.ddlWeb.TabIndex = 9;
            this.ddlWeb.Tag = "Settings";
            this.ddlWeb.Text = "http://";
            // 
            // contextMenuNavigate
            // 
            this.contextMenuNavigate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCut,
            this.menuItemCopy,
            this.menuItemPaste,
            this.menuItemDelete});
            // 
            // menuItemCut
            // 
            this.menuItemCut.Index = 0;
            this.menuItemCut.Text = "Cu&t";
            this.menuItemCut.Click += new System.EventHandler(this.menuItemCut_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 1;
            this.menuItemCopy.Text = "&Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Index = 2;
            this.menuItemPaste.Text = "&Paste";
            this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Index = 3;
            this.menuItemDelete.Text = "&Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Text = "Go";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Teal;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // timerMem
            // 
            this.timerMem.Enabled = true;
            this.timerMem.Interval = 2000;
            this.timerMem.Tick += new System.EventHandler(this.timerMem_Tick);
            // 
            // imageListPercentage
            // 
            this.imageListPercentage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPercentage.ImageStream")));
            this.imageListPercentage.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPercentage.Images.SetKeyName(0, "");
            this.imageListPercentage.Images.SetKeyName(1, "");
            this.imageListPercentage.Images.SetKeyName(2, "");
            this.imageListPercentage.Images.SetKeyName(3, "");
            this.imageListPercentage.Images.SetKeyName(4, "");
            this.imageListPercentage.Images.SetKeyName(5, "");
            this.imageListPercentage.Images.SetKeyName(6, "");
            this.imageListPercentage.Images.SetKeyName(7, "");
            this.imageListPercentage.Images.SetKeyName(8, "");
            this.imageListPercentage.Images.SetKeyName(9, "");
            this.imageListPercentage.Images.SetKeyName(10, "");
            // 
            // timerConnectionInfo
            // 
            this.timerConnectionInfo.Enabled = true;
            this.timerConnectionInfo.Interval = 15000;
            this.timerConnectionInfo.Tick += new System.EventHandler(this.timerConnectionInfo_Tick);
            // 
            // rdoCurrentSite
            // 
            this.rdoCurrentSite.AutoSize = true;
            this.rdoCurrentSite.Checked = true;
            this.rdoCurrentSite.Location = new System.Drawing.Point(158, 86);
            this.rdoCurrentSite.Name = "rdoCurrentSite";
            this.rdoCurrentSite.Size = new System.Drawing.Size(235, 17);
            this.rdoCurrentSite.TabIndex = 11;
            this.rdoCurrentSite.TabStop = true;
            this.rdoCurrentSite.Text = "Start Crawling the currently selected site only";
            this.rdoCurrentSite.UseVisualStyleBackColor = true;
            // 
            // rdoAllSites
            // 
            this.rdoAllSites.AutoSize = true;
            this.rdoAllSites.Location = new System.Drawing.Point(412, 86);
            this.rdoAllSites.Name = "rdoAllSites";
            this.rdoAllSites.Size = new System.Drawing.Size(164, 17);
            this.rdoAllSites.TabIndex = 12;
            this.rdoAllSites.Text = "Crawl all sites in dropdown list";
            this.rdoAllSites.UseVisualStyleBackColor = true;
            // 
            // comboEmbeddedURLs
            // 
            this.comboEmbeddedURLs.AllowDrop = true;
            this.comboEmbeddedURLs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEmbeddedURLs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboEmbeddedURLs.ContextMenu = this.contextMenuNavigate;
            this.comboEmbeddedURLs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEmbeddedURLs.ItemHeight = 13;
            this.comboEmbeddedURLs.Location = new System.Drawing.Point(156, 136);
            this.comboEmbeddedURLs.MaxDropDownItems = 20;
            this.comboEmbeddedURLs.Name = "comboEmbeddedURLs";
            this.comboEmbeddedURLs.Size = new System.Drawing.Size(634, 21);
            this.comboEmbeddedURLs.TabIndex = 15;
            this.comboEmbeddedURLs.Tag = "Settings";
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(153, 41);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(90, 13);
            this.lblTarget.TabIndex = 16;
            this.lblTarget.Text = "Target Web Sites";
            // 
            // lblEmbedded
            // 
            this.lblEmbedded.AutoSize = true;
            this.lblEmbedded.Location = new System.Drawing.Point(153, 120);
            this.lblEmbedded.Name = "lblEmbedded";
            this.lblEmbedded.Size = new System.Drawing.Size(171, 13);
            this.lblEmbedded.TabIndex = 17;
            this.lblEmbedded.Text = "Embedded Hyperlink Search Level";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRefresh.Location = new System.Drawing.Point(812, 57);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(103, 23);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pictureBoxSpider_2
            // 
            this.pictureBoxSpider_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxSpider_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSpider_2.Image = velteNex.Properties.Resources._0003;
            this.pictureBoxSpider_2.Location = new System.Drawing.Point(812, 88);
            this.pictureBoxSpider_2.Name = "pictureBoxSpider_2";
            this.pictureBoxSpider_2.Size = new System.Drawing.Size(158, 143);
            this.pictureBoxSpider_2.TabIndex = 20;
            this.pictureBoxSpider_2.TabStop = false;
            this.pictureBoxSpider_2.Visible = false;
            this.pictureBoxSpider_2.Click += new System.EventHandler(this.pictureBoxSpider_2_Click);
            // 
            // pictureBoxSpider
            // 
            this.pictureBoxSpider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxSpider.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSpider.Image = velteNex.Properties.Resources.Spider_cropped2;
            this.pictureBoxSpider.Location = new System.Drawing.Point(812, 136);
            this.pictureBoxSpider.Name = "pictureBoxSpider";
            this.pictureBoxSpider.Size = new System.Drawing.Size(158, 95);
            this.pictureBoxSpider.TabIndex = 19;
            this.pictureBoxSpider.TabStop = false;
            this.pictureBoxSpider.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = velteNex.Properties.Resources.internetconnection;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnBrowse.Location = new System.Drawing.Point(29, 55);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(98, 23);
            this.btnBrowse.TabIndex = 14;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Image = global::velteNex.Properties.Resources.Spider1;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSearch.Location = new System.Drawing.Point(29, 134);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(98, 23);
            this.btnSearch.TabIndex = 13;
            this.btnSearch.Text = "Crawl";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGo.ImageIndex = 0;
            this.buttonGo.ImageList = this.imageList1;
            this.buttonGo.Location = new System.Drawing.Point(936, 28);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(40, 22);
            this.buttonGo.TabIndex = 10;
            this.buttonGo.Visible = false;
            // 
            // timerStop
            // 
            this.timerStop.Tick += new System.EventHandler(this.timerStop_Tick);
            // 
            // CrawlerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(984, 541);
            this.Controls.Add(this.pictureBoxSpider_2);
            this.Controls.Add(this.pictureBoxSpider);
            this.Controls.Add(this.lblEmbedded);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.comboEmbeddedURLs);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.rdoAllSites);
            this.Controls.Add(this.rdoCurrentSite);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.ddlWeb);
            this.Controls.Add(this.tabControlRightView);
            this.Controls.Add(this.toolBarWeb);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolBarMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "CrawlerForm";
            this.Text = "ixviRio Site Crawler";
            this.Load += new System.EventHandler(this.CrawlerForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CrawlerForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCPU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMem)).EndInit();
            this.tabControlRightView.ResumeLayout(false);
            this.tabPageThreads.ResumeLayout(false);
            this.contextMenuStripSites.ResumeLayout(false);
            this.tabViolations.ResumeLayout(false);
            this.tabPageUrlQueue.ResumeLayout(false);
            this.contextMenuStripURLQueue.ResumeLayout(false);
            this.tabPageErrors.ResumeLayout(false);
            this.tabPageErrors.PerformLayout();
            this.contextMenuStripErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpider_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// WinForms and the clipboard calls need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The constructor runs the whole licence check, and possibly the registration dialog,
            // before the message loop starts.
            Application.Run(new CrawlerForm());
        }

        /// <summary>
        /// Stored form values are applied through the library Settings class, which
        /// CrawlerForm_Closing saves back. The crawl fields and toolbar state are then read, and
        /// the first connection text is shown without waiting for the 15-second timer.
        /// </summary>
        private void CrawlerForm_Load(object sender, EventArgs e)
        {
            ixviRioLib.Settings.GetValue(this);
            this.InitValues();
            this.InitializeForm();
            statusBarPanelInfo.Text = InternetGetConnectedStateString();
        }

        /// <summary>
        /// The bits are tested in the order 1, 2, 4, 8, 16, 32, 64, and the first one set wins. For
        /// example, flags 2|16 give "LAN connection". The offline and configured cases return at
        /// once without the address part. Any exception, such as an empty address list, returns the
        /// text built so far.
        /// </summary>
        private string InternetGetConnectedStateString()
        {
            string connectStatus = "";
            try
            {
                int connStatus;

                connStatus = 0;
                if (InternetGetConnectedState(ref connStatus, 0) == 0)
                {
                    return "You are currently not connected to the internet";
                }

                if ((connStatus & 1) == 1)
                    connectStatus = "Modem connection";
                else if ((connStatus & 2) == 2)
                    connectStatus = "LAN connection";
                else if ((connStatus & 4) == 4)
                    connectStatus = "Proxy connection";
                else if ((connStatus & 8) == 8)
                    connectStatus = "Modem is busy with a non-Internet connection";
                else if ((connStatus & 16) == 16)
                    connectStatus = "Remote Access Server is installed";
                else if ((connStatus & 32) == 32)
                    return "Offline";
                else if ((connStatus & 64) == 64)
                    return "Internet connection is currently configured";

                string sHostName = Dns.GetHostName();
                IPHostEntry hostEntry = Dns.GetHostByName(sHostName);
                IPAddress[] addresses = hostEntry.AddressList;
                connectStatus += "  --  IP Address: " + addresses[0].ToString() +
                    "  --  Computer Name:  " + sHostName;
            }
            catch
            {
            }

            return connectStatus;
        }

        /// <summary>
        /// Returns true for every state except not connected and busy modem. Offline also counts as
        /// true. For modem, LAN, proxy, busy modem and RAS, strMessage is the connection text with
        /// the IP address and computer name, as the other overload gives it.
        /// </summary>
        private bool InternetGetConnectedStateString(out string strMessage)
        {
            strMessage = string.Empty;
            bool blnStatus = false;
            string connectStatus = "";
            try
            {
                int connStatus;

                connStatus = 0;
                if (InternetGetConnectedState(ref connStatus, 0) == 0)
                {
                    blnStatus = false;
                    strMessage = "You are currently not connected to the internet";
                }
                else if ((connStatus & 1) == 1)
                {
                    connectStatus = "Modem connection";
                    blnStatus = true;
                }
                else if ((connStatus & 2) == 2)
                {
                    connectStatus = "LAN connection";
                    blnStatus = true;
                }
                else if ((connStatus & 4) == 4)
                {
                    connectStatus = "Proxy connection";
                    blnStatus = true;
                }
                else if ((connStatus & 8) == 8)
                    connectStatus = "Modem is busy with a non-Internet connection";
                else if ((connStatus & 16) == 16)
                {
                    connectStatus = "Remote Access Server is installed";
                    blnStatus = true;
                }
                else if ((connStatus & 32) == 32)
                {
                    strMessage = "Offline";
                    blnStatus = true;
                }
                else if ((connStatus & 64) == 64)
                {
                    strMessage = "Internet connection is currently configured";
                    blnStatus = true;
                }

                // Unlike the other overload, this one resolves the host and prints
                // hostEntry.HostName instead of the plain machine name.
                IPHostEntry hostEntry = Dns.Resolve(Dns.GetHostName());
                connectStatus += "  --  IP Address: " + hostEntry.AddressList[0].ToString() +
                    "  --  Computer Name:  " + hostEntry.HostName;
            }
            catch
            {
            }
            // strMessage is still empty exactly when a connection type (or none of the flags)
            // matched. It then takes the connection text with the address appended; the
            // disconnected, offline and configured cases keep their own short text.
            if (strMessage == "")
                strMessage = connectStatus;
            return blnStatus;
        }

        //timer
        private void ConnectionInfo()
        {
            try
            {
                int connStatus = 0;
                if (InternetGetConnectedState(ref connStatus, 0) == 0)
                {
                    // if we are not connected - try to connect
                    if (this.nFirstTimeCheckConnection++ == 0)
                    {

                        if (InternetAutodial(1, 0) != 0)
                        {
                            InternetGetConnectedState(ref connStatus, 0);
                        }
                    }

                }
                // connStatus stays 0 when disconnected and autodial was not tried or failed, so
                // the counter resets only after a LAN or proxy bit is seen.
                if (((connStatus & 2) == 2) || ((connStatus & 4) == 4))
                {
                    nFirstTimeCheckConnection = 0;

                }
            }
            catch
            {

            }
            statusBarPanelInfo.Text = InternetGetConnectedStateString();

        }

        /// <summary>
        /// Same autodial logic as the timer version, but it reports to the caller. The result is
        /// whatever the out overload of InternetGetConnectedStateString returns, so busy modem or
        /// no connection give false and the message is shown by btnBrowse_Click or btnSearch_Click.
        /// </summary>
        private bool ConnectionInfo(out string strMessage)
        {
            bool blnStatus = false;
            string strLocalMessage = string.Empty;
            strMessage = string.Empty;
            int connStatus;

            try
            {
                connStatus = 0;
                if (InternetGetConnectedState(ref connStatus, 0) == 0)
                {
                    // if we are not connected - try to connect
                    if (this.nFirstTimeCheckConnection++ == 0)
                    {

                        if (InternetAutodial(1, 0) != 0)
                        {
                            InternetGetConnectedState(ref connStatus, 0);
                        }
                    }
                }
                if (((connStatus & 2) == 2) || ((connStatus & 4) == 4))
                {
                    nFirstTimeCheckConnection = 0;
                }
            }
            catch
            {
            }

            if (InternetGetConnectedStateString(out strLocalMessage))
            {
                // strTemp[0] is the text up to the first comma, or the whole text when it has
                // none. On success the status bar gets the full text.
                string[] strTemp = strLocalMessage.Split(',');

                statusBarPanelInfo.Text = strLocalMessage;
                strMessage = strTemp[0];
                blnStatus = true;
            }
            else
            {
                strMessage = strLocalMessage;
            }

            return blnStatus;
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Defaults apply when a setting is absent. For example, the hosts default ".org; .gov;" is
        /// lower-cased and split on ';' into ".org", " .gov" and "", three entries with the space
        /// kept. An empty words setting gives an array holding one empty string.
        /// </summary>
        private void InitValues()
        {
            this.WebDepth = ixviRioLib.Settings.GetValue("Web depth", 3);
            this.SleepFetchTime = ixviRioLib.Settings.GetValue("Sleep fetch time", 2);
            this.SleepConnectTime = ixviRioLib.Settings.GetValue("Sleep connect time", 1);
            this.ExcludeHosts = ixviRioLib.Settings.GetValue("Exclude Hosts", ".org; .gov;").Replace("*", "").ToLower().Split(new char[] { ';' });
            this.ExcludeWords = ixviRioLib.Settings.GetValue("Exclude words", "").Split(new char[] { ';' });
            this.ExcludeFiles = ixviRioLib.Settings.GetValue("Exclude files", "").Replace("*", "").ToLower().Split(new char[] { ';' });
            this.LastRequestCount = ixviRioLib.Settings.GetValue("View last requests count", 20);
        }

        private void Normalize(ref string strURL)
        {
            if (!strURL.StartsWith("http://"))
                strURL = "http://" + strURL;
            if (strURL.IndexOf("/", 8) == -1)
                strURL = strURL + '/';
        }

        /// <summary>
        /// Locks listViewThreads while writing one cell. An out-of-range nCell is swallowed, so the
        /// row keeps its old text.
        /// </summary>
        private void LogCell(ref ListViewItem itemLog, int nCell, string str)
        {
            Monitor.Enter(this.listViewThreads);

            try
            {
                itemLog.SubItems[nCell].Text = str;
            }
            catch (Exception) { }

            Monitor.Exit(this.listViewThreads);
        }

        /// <summary>
        /// The new row's first cell is the next error number; with ErrorCount 4 it reads "5". Rows
        /// beyond 1000 are removed oldest first. ErrorCount is increased after the lock is
        /// released, which also updates the status panel.
        /// </summary>
        private void LogError(string strHead, string strBody)
        {
            Monitor.Enter(this.listViewErrors);
            try
            {
                ListViewItem itemError = this.listViewErrors.Items.Add((ErrorCount + 1).ToString());
                itemError.SubItems.AddRange(new string[] { DateTime.Now.ToString(), strHead, strBody });
                while (this.listViewErrors.Items.Count > 1000)
                    this.listViewErrors.Items.RemoveAt(0);
            }
            catch (Exception) { }
            Monitor.Exit(this.listViewErrors);

            ErrorCount++;
        }

        /// <summary>
        /// Pause and Resume change only toolbar, menu and animation state; Stop also sets
        /// clsSettings.IsStop, which ends the crawl.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.toolBarButtonContinue)
            {
                ResetButtons(2);
                mnuResume.Enabled = false;
                mnuPause.Enabled = true;
                mnuStop.Enabled = true;

                pictureBoxSpider_2.Enabled = true;
                pictureBoxSpider_2.Refresh();
            }
            else if (e.Button == this.toolBarButtonPause)
            {
                ResetButtons(1);
                mnuResume.Enabled = true;
                mnuPause.Enabled = false;
                mnuStop.Enabled = true;
                pictureBoxSpider_2.Enabled = false;
            }
            else if (e.Button == this.toolBarButtonStop)
            {
                clsSettings.IsStop = true;
                ResetButtons(3);
                mnuResume.Enabled = false;
                mnuPause.Enabled = false;
                mnuStop.Enabled = false;

                // Only the animation is hidden here; queues are cleared by timerStop_Tick or the
                // next fetchCallback once they see IsStop.
                pictureBoxSpider_2.Visible = false;
            }

            else if (e.Button == this.toolBarButtonDeleteAll)
            {
                this.mnuClear_Click(sender, e);
            }
            else if (e.Button == this.toolBarButtonSettings)
            {
                this.ShowSettings(-1);
            }
        }

        /// <summary>
        /// Menu counterpart of the toolbar handler: 2 resumes, 1 pauses, and any other value
        /// (mnuStop passes 3) stops by setting clsSettings.IsStop.
        /// </summary>
        private void ToolBarButtonOverload(int button)
        {
            if (button == 2)
            {
                ResetButtons(2);
                mnuResume.Enabled = false;
                mnuPause.Enabled = true;
                mnuStop.Enabled = true;

                pictureBoxSpider_2.Enabled = true;
                pictureBoxSpider_2.Refresh();
            }
            else if (button == 1)
            {
                ResetButtons(1);
                mnuResume.Enabled = true;
                mnuPause.Enabled = false;
                mnuStop.Enabled = true;
                pictureBoxSpider_2.Enabled = false;

            }
            else
            {
                clsSettings.IsStop = true;
                ResetButtons(3);
                mnuResume.Enabled = false;
                mnuPause.Enabled = false;
                mnuStop.Enabled = false;

                pictureBoxSpider_2.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the Save menu caption and enabled state in step with the newly selected tab.
        /// </summary>
        private void tabControlRightView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadSaveMenuItems();
        }

        /// <summary>
        /// Groups digits from the right. 1234567 has length 7: a comma at index 4 gives "1234,567",
        /// then length 4 puts one at index 1 for "1,234,567", and length 1 ends the loop.
        /// </summary>
        private string Commas(int nNum)
        {
            string str = nNum.ToString();
            int nLen = str.Length;
            while (nLen > 3)
            {
                str = str.Insert(nLen - 3, ",");
                nLen -= 3;
            }
            return str;
        }

        /// <summary>
        /// Saves the form's values through the library Settings class; CrawlerForm_Load reads them
        /// back on the next start.
        /// </summary>
        private void CrawlerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ixviRioLib.Settings.SetValue(this);
        }

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            frmAbout about = new frmAbout();
            about.ShowDialog();
        }

        /// <summary>
        /// Shows the second column of the selected error row in the text box below the list; with
        /// no selection nothing changes.
        /// </summary>
        private void listViewErrors_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listViewErrors.SelectedItems.Count == 0)
                return;
            try
            {
                textBoxErrorDescription.Height = 83;
                ListViewItem itemError = this.listViewErrors.SelectedItems[0];
                textBoxErrorDescription.Text = itemError.SubItems[1].Text;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs every 2 seconds. The first NextValue of a processor-time counter reads 0, so the
        /// CPU panel shows 0% at first. The cast truncates, for example 57.9 becomes 57, which
        /// picks icon 5.
        /// </summary>
        private void timerMem_Tick(object sender, System.EventArgs e)
        {
            FreeMemory = ramCounter.NextValue();
            CPUUsage = (int)cpuCounter.NextValue();
        }

        /// <summary>
        /// Cut, copy, paste and delete act on ddlWeb's selection, whichever of the two combos
        /// opened the shared context menu.
        /// </summary>
        private void menuItemCut_Click(object sender, System.EventArgs e)
        {
            Clipboard.SetDataObject(this.ddlWeb.SelectedText);
            ddlWeb.SelectedText = "";
        }

        private void menuItemCopy_Click(object sender, System.EventArgs e)
        {
            Clipboard.SetDataObject(ddlWeb.SelectedText);
        }

        private void menuItemPaste_Click(object sender, System.EventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            // An image or other data without text leaves the box as it is.
            if (data != null && data.GetDataPresent("System.String"))
                ddlWeb.SelectedText = data.GetData("System.String").ToString();
        }

        private void menuItemDelete_Click(object sender, System.EventArgs e)
        {
            ddlWeb.SelectedText = "";
        }

        private void toolBarWeb_ButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
        {
            this.menuItemBrowseHttp = new MenuItem();
            e.Button.DropDownMenu = new ContextMenu();
            e.Button.DropDownMenu.MenuItems.AddRange(new MenuItem[] { this.menuItemBrowseHttp });

            this.menuItemBrowseHttp.Index = 0;
            this.menuItemBrowseHttp.MenuItems.AddRange(new MenuItem[] { this.menuItemHttp, this.menuItem5 });
            this.menuItemBrowseHttp.Text = "&Http";

            foreach (string str in ddlWeb.Items)
            {
                try
                {
                    Uri url = new Uri(str);
                    MenuItem miWebHistItem = new MenuItem(str, new EventHandler(OnBrowse));
                    if (File.Exists(str))
                        e.Button.DropDownMenu.MenuItems[2].MenuItems.Add(miWebHistItem);
                    else if (Directory.Exists(str))
                        e.Button.DropDownMenu.MenuItems[1].MenuItems.Add(miWebHistItem);
                    else if (url.Scheme == Uri.UriSchemeHttp)
                        e.Button.DropDownMenu.MenuItems[0].MenuItems.Add(miWebHistItem);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Copies the clicked history entry's text into the address box; nothing is fetched until
        /// Browse or Crawl is pressed.
        /// </summary>
        private void OnBrowse(object sender, EventArgs e)
        {
            ddlWeb.Text = ((MenuItem)sender).Text;
        }

        /// <summary>
        /// Chooses the list by the selected tab's caption. A caption that matches neither case
        /// leaves every list as it is.
        /// </summary>
        private void menuItemListClear_Click(object sender, EventArgs e)
        {
            switch (this.tabControlRightView.SelectedTab.Text)
            {
                case "Threads":
                    this.listViewThreads.Items.Clear();
                    break;
                case "Errors":
                    this.listViewErrors.Items.Clear();
                    break;
            }
        }

        /// <summary>
        /// Fires every 15 seconds from the moment InitializeComponent enables the timer.
        /// </summary>
        private void timerConnectionInfo_Tick(object sender, System.EventArgs e)
        {
            ConnectionInfo();
        }

        private void menuItemFile_Click(object sender, System.EventArgs e)
        {
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            this.OpenSearchList();
        }

        /// <summary>
        /// SearchList.GetInstance takes a list number; the callers here use 0 crawl list, 1
        /// phrases, 2 site hits, 3 phrase matches and 4 errors. Each is shown modal and topmost, so
        /// it stays above this form until closed.
        /// </summary>
        private void OpenSearchList()
        {
            Form sList = SearchList.GetInstance(0);
            sList.Text = "Spiders\' Optimized URL Crawling List";
            sList.Name = "CrawlList";
            sList.TopMost = true;
            sList.ShowDialog();
        }

        private void mnuSearchList_Click(object sender, System.EventArgs e)
        {
            this.OpenSearchList();
        }

        private void mnuSearchPhrases_Click(object sender, System.EventArgs e)
        {
            Form sList = SearchList.GetInstance(1);
            sList.Text = "Searchable Phrases";
            sList.Name = "PhraseList";
            sList.TopMost = true;
            sList.ShowDialog();
        }

        public void PopulateUrlDropdown()
        {
            string path = @"\Crawl_URL.xml";
            clsData objData = new clsData();

            listItems = objData.OpenFile(m_app_path + path);

            //Populate Dropdown with loaded data
            ddlWeb.Items.Clear();
            if (listItems.Count > 0)
            {
                foreach (KeyValuePair<string, string> pair in listItems)
                {
                    ddlWeb.Items.Add(pair.Value);
                    ddlWeb.SelectedValue = pair.Key;

                }
                if (listItems.Count > 0)
                {
                    ddlWeb.SelectedIndex = 0; ;
                }
            }
            else
            {
                ddlWeb.Text = "http://";
            }

            comboEmbeddedURLs.Items.Clear();
            comboEmbeddedURLs.Items.Add("Level 1 -- (Crawl the page selected above only)");
            comboEmbeddedURLs.Items.Add("Level 2 -- (Crawl the page selected above and any embedded hyperlinks on page)");
            comboEmbeddedURLs.Items.Add("Level 3 -- (Unlimited Search - Crawl every hyperlink on every page visited)");
            comboEmbeddedURLs.SelectedIndex = 0;
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string connectivityStatus = string.Empty;
            string connectStatusMessage = string.Empty;
            bool statusBool = this.ConnectionInfo(out connectStatusMessage);

            if (statusBool)
            {
                Utilities.Alt_Uri u;

                // A malformed address, such as the bare "http://" of an empty list, is told as
                // the Crawl button tells it.
                try
                {
                    if (ddlWeb.Text.Contains("://"))
                        u = new Utilities.Alt_Uri(this.ddlWeb.Text);
                    else
                        u = new Utilities.Alt_Uri("http://" + this.ddlWeb.Text);
                }
                catch (UriFormatException ex)
                {
                    MessageBox.Show(ex.Message, "Information");
                    return;
                }

                string url = Convert.ToString(u);

                if (Utilities.Web.Is_URL_Valid(url))
                {
                    velteNex.App_Code.clsAction.BrowseToSite(url);
                }
                else
                {
                    connectivityStatus = "The Url " + url + " is invalid.";
                    MessageBox.Show(connectivityStatus, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(connectStatusMessage, "Information");
            }
        }

        /// <summary>
        /// Starts a crawl. It clears the four result views and disables Crawl, and resets both
        /// fetch counters to 0 so the end test in fetchCallback counts only this run. timerStop
        /// begins polling the stop flag.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            clsSettings.IsStop = false;
            clsSettings.IsStopButtonShowing = false;

            //check for stop
            timerStop.Enabled = true;
            timerStop.Start();

            single_url = ddlWeb.Text;
            string connectivityStatus = string.Empty;

            listViewThreads.Items.Clear();
            treeViolations.Nodes.Clear();
            listViewQueued.Items.Clear();
            listViewErrors.Items.Clear();

            pictureBoxSpider_2.Visible = true;
            pictureBoxSpider_2.Refresh();
            // Re-enabled when the crawl ends, when it is stopped, or when a URL fails validation or
            // cannot be parsed.
            btnSearch.Enabled = false;

            if (comboEmbeddedURLs.SelectedIndex == -1)
                comboEmbeddedURLs.SelectedIndex = 0;

            Util.startCount = 0;
            Util.endCount = 0;

            try
            {
                // Every request of this crawl is set to keep the connection alive and time out
                // after 15, in the units SettingsClass uses.
                Utilities.SettingsClass.KeepAlive = true;
                Utilities.SettingsClass.RequestTimeout = 15;

                string connectStatusMessage = string.Empty;
                bool statusBool = this.ConnectionInfo(out connectStatusMessage);

                if (statusBool)
                {
                    Alt_Uri u;
                    string message = string.Empty;
                    string url;

                    //Single or Multiple parameter
                    if (rdoCurrentSite.Checked)
                    {
                        // Text without a scheme, such as www.site.com, is parsed with http://
                        // added.
                        if (single_url.Contains("://") && single_url.Length > "http://".Length)
                        {
                            u = new Alt_Uri(single_url);
                        }
                        else
                        {
                            if (single_url.Contains("http://") && single_url.Length == "http://".Length)
                            {
                                throw new UriFormatException();
                            }
                            else if (single_url == "")
                            {
                                throw new UriFormatException();
                            }
                            else
                            {
                                u = new Alt_Uri("http://" + single_url);
                            }
                        }


                        if (u != null)
                        {
                            url = Convert.ToString(u);
                            if (Utilities.Web.Is_URL_Valid(url))
                            {
                                ResetButtons(0);

                                clsSettings.IsStop = false;
                                clsSettings.IsStopShowing = false;
                                StartSearch(true);
                            }
                            else
                            {
                                pictureBoxSpider_2.Visible = false;
                                btnSearch.Enabled = true;
                                message = "The Url " + url + " is invalid.";
                                MessageBox.Show(message, "Information");
                            }
                        }
                        else
                        {
                            ResetButtons(0);
                            mnuResume.Enabled = true;
                            mnuPause.Enabled = true;
                            mnuStop.Enabled = true;

                            clsSettings.IsStop = false;
                            clsSettings.IsStopShowing = false;
                            StartSearch(false);
                        }
                    }
                    else
                    {
                        // Crawl all sites: each entry is selected in turn so StartSearch(true)
                        // fetches it with its own index. A UriFormatException from any entry jumps
                        // to the catch below, so later entries are not started.
                        url = string.Empty;

                        for (int i = 0; i < ddlWeb.Items.Count; i++)
                        {
                            ddlWeb.SelectedIndex = i;
                            single_url = ddlWeb.Text;

                            if (single_url.Contains("://"))
                                u = new Alt_Uri(single_url);
                            else
                                u = new Alt_Uri("http://" + single_url);


                            if (u != null)
                            {
                                url = Convert.ToString(u);
                                if (Utilities.Web.Is_URL_Valid(url))
                                {
                                    ResetButtons(0);
                                    mnuResume.Enabled = true;
                                    mnuPause.Enabled = true;
                                    mnuStop.Enabled = true;

                                    clsSettings.IsStop = false;
                                    clsSettings.IsStopShowing = false;
                                    StartSearch(true);
                                }
                                else
                                {
                                    pictureBoxSpider_2.Visible = false;
                                    btnSearch.Enabled = true;

                                    message = "The Url " + url + " is invalid.";
                                    MessageBox.Show(message, "Information");
                                }
                            }
                            else
                            {
                                ResetButtons(0);
                                mnuResume.Enabled = true;
                                mnuPause.Enabled = true;
                                mnuStop.Enabled = true;

                                clsSettings.IsStop = false;
                                clsSettings.IsStopShowing = false;
                                StartSearch(false);
                            }
                        }
                    }
                }
                else
                {
                    pictureBoxSpider_2.Visible = false;
                    btnSearch.Enabled = true;

                    MessageBox.Show(connectStatusMessage, "Information");
                }
            }
            catch (UriFormatException ex)
            {
                string message = ex.Message;
                message = message + Environment.NewLine + Environment.NewLine +
                                "Please select File | Open | Spiders\' Optimization List" +
                                Environment.NewLine + "and Add a valid URL to be crawled.";
                MessageBox.Show(message, "Information");
                pictureBoxSpider_2.Visible = false;
                btnSearch.Enabled = true;
                timerStop.Stop();
            }
        }

        /// <summary>
        /// Turns the level text into depth 1, 2 or 3; any text without "Level 1" or "Level 2"
        /// counts as 3. History is disabled until a callback finishes. The ddlWeb index is passed
        /// so results from the list can be told apart from queued links, which use -1.
        /// </summary>
        private void StartSearch(bool single_Address)
        {
            int depth = 0;

            if (comboEmbeddedURLs.Text.Contains("Level 1"))
            {
                depth = 1;
            }
            else if (comboEmbeddedURLs.Text.Contains("Level 2"))
            {
                depth = 2;
            }
            else
            {
                depth = 3;
            }

            menuItemHistory.Enabled = false;
            int iItemIndx = 0;

            //single or all
            if (single_Address)
            {
                this.ddlWeb.Select();
                iItemIndx = this.ddlWeb.SelectedIndex;

                DelegateCaller(iItemIndx, ddlWeb.Text, depth);
            }
            else
            {
                // Each DelegateCaller only starts an asynchronous fetch, so all entries are
                // requested at once and their callbacks arrive in any order.
                for (int i = 0; i < ddlWeb.Items.Count; i++)
                {
                    pictureBoxSpider_2.Visible = true;
                    this.ddlWeb.SelectedIndex = i;
                    this.ddlWeb.Select();
                    iItemIndx = this.ddlWeb.SelectedIndex;
                    DelegateCaller(iItemIndx, ddlWeb.Text, depth);
                }
            }
        }

        /// <summary>
        /// Fetches queued links at the given level. The loop compares i with a Count that each
        /// Dequeue lowers. With 4 queued, i reaches 2 when Count is 2, so two are started and two
        /// stay for the callbacks that call ProcessQueue again.
        /// </summary>
        private void ProcessQueue(string crawlerList_itemID, int level)
        {
            pictureBoxSpider_2.Visible = true;
            int iItemIndx = 0;
            string url = string.Empty;

            try
            {
                if (clsSettings.IsStop)
                {
                    queueURLS.Clear();
                    resultsList.Clear();
                    //check for stop
                    timerStop.Enabled = false;
                    timerStop.Stop();

                    pictureBoxSpider_2.Visible = false;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }
                else
                {
                    menuItemHistory.Enabled = false;

                    for (int i = 0; i < queueURLS.Count; i++)
                    {
                        // Locks are taken in the order queue, then list view, and released in
                        // reverse, around one dequeue, fetch start and row removal.
                        Monitor.Enter(queueURLS);
                        Monitor.Enter(listViewQueued);

                        iItemIndx = -1;
                        url = (string)queueURLS.Dequeue();

                        // Index -1 marks a link from the queue; fetchCallback labels those rows
                        // "Site Targeted by Spider".
                        DelegateCaller(iItemIndx, url, level);

                        // Removes the row of this very URL so the Queue tab follows queueURLS; a
                        // prefix search could take a longer URL's row.
                        listViewQueued.FindItemWithText(url, false, 0, false).Remove();

                        Monitor.Exit(listViewQueued);
                        Monitor.Exit(queueURLS);

                        GC.Collect();
                        GC.WaitForPendingFinalizers();

                        pictureBoxSpider_2.Refresh();
                        this.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "An error has occurred!");
            }

        }


        /// <summary>
        /// On stop, it clears the shared lists and the timer instead of fetching. Otherwise it
        /// starts WebFetch.FetchPageContent through BeginInvoke on a pool thread. startCount rises
        /// before the call, so it is ahead of endCount until the matching callback runs.
        /// </summary>
        private void DelegateCaller(int iItemIndx, string url, int level)
        {
            string errorMessage = string.Empty;

            if (clsSettings.IsStop)
            {
                queueURLS.Clear();
                resultsList.Clear();
                errorMessage = "";
                //check for stop
                timerStop.Enabled = false;
                timerStop.Stop();
                pictureBoxSpider_2.Visible = false;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            else
            {
                // Each fetch gets its own WebFetch. WF keeps only the most recent one, and that is
                // the one whose fetchThread is aborted when the crawl ends.
                WF = new velteNex.App_Code.WebFetch();
                FetchPageContent fpc = new FetchPageContent(WF.FetchPageContent);

                AsyncCallback callback = new AsyncCallback(this.fetchCallback);
                resultsList = new List<SearchResult>();
                List<String> links = new List<string>();
                int pollCount = 0;

                Util.startCount++;

                // The out arguments given to BeginInvoke are not where results arrive;
                // fetchCallback gets them from EndInvoke.
                fpc.BeginInvoke(iItemIndx, url, level, out resultsList, out pollCount, out links, out errorMessage, callback, null);
            }
        }

        /// <summary>
        /// Runs first on a pool thread and then again on the UI thread. There it collects the
        /// fetch's outputs, adds one row per distinct result URL and a Phrase Matches tree, and
        /// starts save threads. It queues found links and continues with ProcessQueue, or ends the
        /// crawl, and finally records errors.
        /// </summary>
        private void fetchCallback(IAsyncResult ar)
        {
            try
            {
                int pollCount = 0;
                List<string> list;
                string item_id = "";
                string strErr = string.Empty;

                IAsyncResult invokeResult;
                // The pool thread posts this same method to the UI thread and waits in EndInvoke
                // until that run finishes. All control updates therefore happen on the UI thread.
                if (this.InvokeRequired)
                {

                    AsyncCallback callBack = new AsyncCallback(this.fetchCallback);
                    invokeResult = this.BeginInvoke(callBack, new object[] { ar });
                    this.EndInvoke(invokeResult);
                    return;
                }

                AsyncResult aresult = (AsyncResult)ar;

                FetchPageContent caller = (FetchPageContent)aresult.AsyncDelegate;
                // endCount is raised only after EndInvoke succeeds; if it throws, the catch below
                // records the error and endCount stays behind startCount.
                caller.EndInvoke(out this.resultsList, out pollCount, out list, out strErr, ar);
                Util.endCount++;

                if (clsSettings.IsStop)
                {
                    queueURLS.Clear();
                    resultsList.Clear();
                    list.Clear();
                    pollCount = 0;
                    strErr = "";
                    pictureBoxSpider_2.Visible = false;

                    //check for stop
                    timerStop.Enabled = false;
                    timerStop.Stop();
                    btnSearch.Enabled = true;

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                else
                {
                    if (resultsList.Count > 0)
                    {
                        List<string> items = new List<string>();
                        for (int i = 0; i < resultsList.Count; i++)
                        {
                            // A URL is listed once per callback, so five results from one page
                            // with two distinct URLs give two rows. The level cell shows pollCount
                            // as returned by the fetch.
                            if (!items.Contains(resultsList[i].m_url))
                            {
                                item_id = resultsList[i].m_item_id;
                                ListViewItem item;
                                if (item_id == "-1")
                                    item = new ListViewItem("Site Targeted by Spider");
                                else
                                    item = new ListViewItem("Web Sites Dropdown List");

                                item.SubItems.Add("Level " + Convert.ToString(pollCount));
                                item.SubItems.Add("Phrases identified at site -->");
                                item.SubItems.Add(resultsList[i].m_url);
                                this.listViewThreads.Items.Add(item);
                                items.Add(resultsList[i].m_url);
                            }
                        }

                        #region save list
                        // Files are written on separate threads so the UI thread does not wait.
                        // The violations file takes the first result's URL and every phrase,
                        // duplicates included.
                        SaveResults saveList = new SaveResults();
                        if (items.Count > 0)
                        {
                            saveList.saveCheckList = items;

                            Thread saveUrlThread = new Thread(new ThreadStart(saveList.SaveUrl));
                            saveUrlThread.Name = "Save URL Thread";
                            saveUrlThread.Start();
                        }

                        if (resultsList.Count > 0)
                        {
                            saveList.violationsURL = resultsList[0].m_url;

                            for (int i = 0; i < resultsList.Count; i++)
                            {
                                saveList.saveViolationsList.Add(resultsList[i].m_phrase);
                            }


                            Thread saveMatchesThread = new Thread(new ThreadStart(saveList.SaveViolations));
                            saveMatchesThread.Name = "Save Matches Thread";
                            saveMatchesThread.Start();
                        }

                        // One tree per callback: root, location, the first result's URL, "Phrases
                        // Found:", then each phrase in result order.
                        TreeNode root = new TreeNode();
                        root.Text = "Phrase Matches:";

                        TreeNode locationNode = new TreeNode();
                        locationNode.Text = "Web site location of match";
                        TreeNode urlNode = new TreeNode();
                        urlNode.Text = resultsList[0].m_url;

                        locationNode.Nodes.Add(urlNode);

                        TreeNode phrasesNode = new TreeNode();
                        phrasesNode.Text = "Phrases Found:";
                        phrasesNode.ToolTipText = "Phrase matches found at this site";
                        urlNode.Nodes.Add(phrasesNode);

                        for (int i = 0; i < resultsList.Count; i++)
                        {
                            TreeNode phraseNode = new TreeNode();
                            phraseNode.Text = resultsList[i].m_phrase;
                            phrasesNode.Nodes.Add(phraseNode);
                        }

                        root.Nodes.Add(locationNode);

                        this.treeViolations.Nodes.Add(root);
                        #endregion
                    }

                    this.treeViolations.Refresh();

                    this.resultsList.Clear();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    if (list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            this.queueURLS.Enqueue(list[i]);

                            ListViewItem item = new ListViewItem(list[i]);
                            this.listViewQueued.Items.Add(item);
                        }


                        pictureBoxSpider_2.Visible = true;
                        // The level for the next round comes from pollCount: 1 stays 1 (only when
                        // links are queued), 2 becomes 1, 3 stays 3. Any other value queues the
                        // links without starting them here.
                        switch (pollCount)
                        {
                            case 1:
                                if (this.queueURLS.Count > 0)
                                    this.ProcessQueue("-1", 1);
                                break;
                            case 2:
                                this.ProcessQueue(item_id, 1);
                                break;
                            case 3:
                                this.ProcessQueue(item_id, 3);
                                break;
                        }
                    }
                    else
                    {
                        // End of crawl: nothing left in queueURLS and as many callbacks as fetches
                        // started. Only then is the Crawl button enabled again and the last
                        // fetcher's fetchThread aborted.
                        if (queueURLS.Count == 0 && Util.startCount == Util.endCount)
                        {
                            pictureBoxSpider_2.Visible = false;
                            btnSearch.Enabled = true;

                            try
                            {
                                // Aborting can throw if fetchThread is not alive or has already
                                // ended, so the empty catch is needed.
                                if (WF.fetchThread.IsAlive)
                                    WF.fetchThread.Abort();
                            }
                            catch
                            {
                            }

                        }
                        else
                        {
                            pictureBoxSpider_2.Visible = true;
                            switch (pollCount)
                            {
                                case 1:
                                    if (this.queueURLS.Count > 0)
                                        this.ProcessQueue("-1", 1);
                                    break;
                                case 2:
                                    this.ProcessQueue(item_id, 1);
                                    break;
                                case 3:
                                    this.ProcessQueue(item_id, 3);
                                    break;
                            }
                        }
                    }
                    list.Clear();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    menuItemHistory.Enabled = true;

                    //write error occurrance
                    if (strErr != "")
                    {
                        // Timeout, unsynchronized-block and thread-abort messages are dropped. Any
                        // other text gets a dated row in the Errors tab, a higher count, and a
                        // save thread.
                        if (strErr.ToUpper().Contains("TIMED OUT") ||
                            strErr.ToUpper().Contains("UNSYNCHRONIZED BLOCK OF CODE") ||
                            strErr.ToUpper().Contains("THREAD WAS BEING ABORTED"))
                        {
                            strErr = "";
                        }
                        else
                        {
                            ListViewItem item = new ListViewItem(DateTime.Today.ToLongDateString());
                            item.SubItems.Add(strErr);
                            this.listViewErrors.Items.Add(item);
                            Util.errCount++;
                            this.statusBarPanelErrors.Text = Util.errCount.ToString() + " Errors";

                            #region save errors
                            SaveResults saveErrors = new SaveResults();
                            saveErrors.saveErrorList.Add(strErr);

                            Thread saveErrorsThread = new Thread(new ThreadStart(saveErrors.SaveErrors));
                            saveErrorsThread.Name = "Save Errors Thread";
                            saveErrorsThread.Start();
                            #endregion
                        }
                    }

                    // Results may have changed the current tab's list, so Save's enabled state is
                    // recomputed.
                    LoadSaveMenuItems();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // The same three message kinds are filtered here as above, so they are not
                    // logged when they come from the callback itself.
                    if (ex.Message.ToUpper().Contains("TIMED OUT") ||
                        ex.Message.ToUpper().Contains("UNSYNCHRONIZED BLOCK OF CODE") ||
                        ex.Message.ToUpper().Contains("THREAD WAS BEING ABORTED"))
                    {
                    }
                    else
                    {
                        ListViewItem item = new ListViewItem(DateTime.Today.ToLongDateString());
                        item.SubItems.Add(ex.Message);
                        this.listViewErrors.Items.Add(item);
                        Util.errCount++;
                        this.statusBarPanelErrors.Text = Util.errCount.ToString() + " Errors";
                    }
                }
                catch
                {
                }
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();

            }
        }

        /// <summary>
        /// Idle state: only Delete All is enabled. Settings stays disabled in every ResetButtons
        /// state too, so settings open only from the Options menu.
        /// </summary>
        private void InitializeForm()
        {
            toolBarButtonContinue.Enabled = false;
            toolBarButtonPause.Enabled = false;
            toolBarButtonStop.Enabled = false;
            toolBarButtonDeleteAll.Enabled = true;
            toolBarButtonSettings.Enabled = false;
        }

        private void mnuBrowse_Click(object sender, System.EventArgs e)
        {
            btnBrowse_Click(sender, e);
        }

        private void mnuCrawl_Click(object sender, System.EventArgs e)
        {
            btnSearch_Click(sender, e);
        }

        /// <summary>
        /// 0 and 2 give the running layout (Pause and Stop on), 1 the paused one (Continue and
        /// Stop), and 3 the stopped one (Delete All only). Any other value leaves the buttons as
        /// they are.
        /// </summary>
        private void ResetButtons(int val)
        {
            if (val == 0)
            {
                toolBarButtonContinue.Enabled = false;
                toolBarButtonPause.Enabled = true;
                toolBarButtonStop.Enabled = true;
                toolBarButtonDeleteAll.Enabled = false;
                toolBarButtonSettings.Enabled = false;
            }
            else if (val == 1)
            {
                toolBarButtonContinue.Enabled = true;
                toolBarButtonPause.Enabled = false;
                toolBarButtonStop.Enabled = true;
                toolBarButtonDeleteAll.Enabled = false;
                toolBarButtonSettings.Enabled = false;
            }
            else if (val == 2)
            {
                toolBarButtonContinue.Enabled = false;
                toolBarButtonPause.Enabled = true;
                toolBarButtonStop.Enabled = true;
                toolBarButtonDeleteAll.Enabled = false;
                toolBarButtonSettings.Enabled = false;
            }
            else if (val == 3)
            {
                toolBarButtonContinue.Enabled = false;
                toolBarButtonPause.Enabled = false;
                toolBarButtonStop.Enabled = false;
                toolBarButtonDeleteAll.Enabled = true;
                toolBarButtonSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Rereads the URL file and resets the level to Level 1, since PopulateUrlDropdown rebuilds
        /// both combos.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            PopulateUrlDropdown();
        }

        private void mnuREfresh_Click(object sender, System.EventArgs e)
        {
            this.btnRefresh_Click(sender, e);
        }

        private void pictureBoxSpider_2_DoubleClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// After a Yes, it clears sites, the matches tree and errors and resets the error count;
        /// the queue tab and queueURLS are left as they are.
        /// </summary>
        private void mnuClear_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to clear all lists?",
                "Clear All Lists", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.listViewThreads.Items.Clear();
                this.treeViolations.Nodes.Clear();
                this.listViewErrors.Items.Clear();
                ErrorCount = 0;
            }
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            this.ShowSettings(-1);
        }

        /// <summary>
        /// Locks queueURLS for one enqueue; an exception gives false instead of being thrown.
        /// </summary>
        private bool EnqueueUri(string uri)
        {
            Monitor.Enter(queueURLS);
            try
            {
                queueURLS.Enqueue(uri);
            }
            catch (Exception)
            {
                return false;
            }

            Monitor.Exit(queueURLS);
            return true;
        }

        /// <summary>
        /// Dequeue on an empty Queue throws InvalidOperationException, which this method turns into
        /// an empty string.
        /// </summary>
        private string DequeueUri()
        {
            Monitor.Enter(this.queueURLS);

            string strUri = string.Empty;
            try
            {
                strUri = (string)this.queueURLS.Dequeue();
            }
            catch (Exception)
            {
                return "";
            }

            Monitor.Exit(this.queueURLS);

            return strUri;
        }

        /// <summary>
        /// Busy-counts up to delay on the calling thread; the time it takes depends on the
        /// processor.
        /// </summary>
        private void Delay(int delay)
        {
            int i = 0;
            while (i < delay)
                i++;
        }

        private void menuItemInclusions_Click(object sender, EventArgs e)
        {
            this.ShowSettings(0);
        }

        private void menuItemExclusions_Click(object sender, EventArgs e)
        {
            this.ShowSettings(1);
        }

        private void menuItemPerformance_Click(object sender, EventArgs e)
        {
            this.ShowSettings(2);
        }

        private void menuItemAdvanced_Click(object sender, EventArgs e)
        {
            this.ShowSettings(3);
        }

        /// <summary>
        /// The index picks the settings page shown first, -1 for the plain Settings entry. The
        /// crawl fields are read from stored settings only in InitValues when the form loads.
        /// </summary>
        private void ShowSettings(int nSelectedIndex)
        {
            SettingsForm dlgSettings = new SettingsForm();
            dlgSettings.SelectedIndex = nSelectedIndex;
            if (dlgSettings.ShowDialog(this) == DialogResult.OK)
            {

            }
        }

        private void pictureBoxSpider_2_Click(object sender, System.EventArgs e)
        {
            frmAbout about = new frmAbout();
            about.ShowDialog();
        }

        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            Form sList = SearchList.GetInstance(3);
            sList.Text = "Phrase Matches";
            sList.Name = "MatchesList";
            sList.TopMost = true;
            sList.ShowDialog();
        }

        private void menuHits_Click(object sender, System.EventArgs e)
        {
            Form sList = SearchList.GetInstance(2);
            sList.Text = "Web Site Hits";
            sList.Name = "HitsList";
            sList.TopMost = true;
            sList.ShowDialog();
        }

        private void menuErrors_Click(object sender, System.EventArgs e)
        {
            Form sList = SearchList.GetInstance(4);
            sList.Text = "Errors Encountered";
            sList.Name = "ErrorsList";
            sList.TopMost = true;
            sList.ShowDialog();
        }

        /* REGISTER VALIDATION ROUTINES */

        #region REGISTRY
        protected bool CheckForKey()
        {
            bool status = false;

            try
            {
                clsRegistry objReg = new clsRegistry();

                bool routine = objReg.CheckForKey(strSubKey);

                if (routine == false)
                {
                    objReg.CreateKey(strSubKey);
                    clsSettings.IsRegistered = false;
                    objReg = null;
                    status = false;
                    try
                    {
                        if (this.splashThread.IsAlive)
                            this.splashThread.Abort();
                    }
                    catch
                    {
                        //the thread is not active 
                    }
                }
                else
                {
                    string strValidation = objReg.ReadFromRegistry(strSubKey, strKey);
                    if (strValidation != "")
                    {
                        string value = objReg.ReadFromRegistry(strSubKey, strValue);

                        if (value == "True")
                        {
                            status = true;

                            try
                            {
                                if (this.splashThread.IsAlive)
                                    this.splashThread.Abort();
                            }
                            catch
                            {
                                //the thread is not active 
                            }
                        }
                        else
                        {
                            DelayStart();
                        }
                    }
                    else
                    {
                        clsSettings.IsRegistered = false;
                        objReg = null;
                        status = false;
                    }

                    try
                    {
                        if (this.splashThread.IsAlive)
                            this.splashThread.Abort();
                    }
                    catch
                    {
                        //the thread is not active 
                    }
                }
            }
            catch (NullReferenceException) { }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message.ToString(), "Error Encountered",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return status;
        }

        /// <summary>
        /// Runs on splashThread; ShowDialog keeps a message loop on that thread until the thread is
        /// aborted.
        /// </summary>
        private void SplashScreen()
        {
            splash = new frmSplash();
            splash.ShowDialog();
        }

        /// <summary>
        /// Counts to 900,000,000 on the calling thread, the UI thread during construction, so the
        /// splash stays up while the form waits. Then it aborts the splash; an already finished
        /// thread makes Abort throw, which the catch absorbs.
        /// </summary>
        private void DelayStart()
        {
            long counter = 0;
            while (counter < 900000000)
            {
                counter++;
            }

            try
            {
                if (this.splashThread.IsAlive)
                    this.splashThread.Abort();
            }
            catch
            {
                //the thread is not active 
            }

        }
        #endregion

        /// <summary>
        /// Unlike Build, a successful registration here also sets clsSettings.IsRegistered, so a
        /// later Build skips the dialog.
        /// </summary>
        private void mnuRegistration_Click(object sender, System.EventArgs e)
        {
            frmRegister frmRegistration = new frmRegister();
            frmRegistration.ShowDialog();

            if (frmRegistration.DialogResult == DialogResult.Cancel)
            {
            }
            else
            {
                clsRegistry objReg = new clsRegistry();
                objReg.WriteValidationToRegistry(strSubKey, strKey, "True");
                objReg.WriteValidationToRegistry(strSubKey, strValue, "True");

                clsSettings.IsRegistered = true;
            }
        }

        /// <summary>
        /// m_help_path still carries the file: prefix that FirstLoad strips from m_app_path, and
        /// the help page path is appended to it as is.
        /// </summary>
        private void mnuContents_Click(object sender, System.EventArgs e)
        {
            velteNex.App_Code.clsAction.BrowseToSite(this.m_help_path + @"\Help\ixviRio.htm");
        }

        /// <summary>
        /// Menu items go through ToolBarButtonOverload with the same codes the toolbar uses: 2
        /// resume, 1 pause, 3 stop.
        /// </summary>
        private void mnuResume_Click(object sender, System.EventArgs e)
        {
            ToolBarButtonOverload(2);
        }

        private void mnuPause_Click(object sender, System.EventArgs e)
        {
            ToolBarButtonOverload(1);
        }

        private void mnuStop_Click(object sender, System.EventArgs e)
        {
            ToolBarButtonOverload(3);
        }

        private void contextMenuStripURLQueue_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// With rows but no selection, SelectedItems[0] throws and the catch leaves the clipboard
        /// as it was.
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewQueued.Items.Count > 0)
                {
                    ListViewItem item = listViewQueued.SelectedItems[0];
                    Clipboard.SetText(item.SubItems[0].Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the selected error's first two columns on two lines.
        /// </summary>
        private void toolStripMenuErrorCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewErrors.Items.Count > 0)
                {
                    ListViewItem item = listViewErrors.SelectedItems[0];
                    Clipboard.SetText(item.SubItems[0].Text + Environment.NewLine + item.SubItems[1].Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies all four columns of the selected site row (origin, level, status, address), one
        /// per line.
        /// </summary>
        private void toolStripMenuItemSitesCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewThreads.Items.Count > 0)
                {
                    ListViewItem item = listViewThreads.SelectedItems[0];
                    Clipboard.SetText(item.SubItems[0].Text + Environment.NewLine
                                        + item.SubItems[1].Text + Environment.NewLine
                                        + item.SubItems[2].Text + Environment.NewLine
                                        + item.SubItems[3].Text);
                }
            }
            catch
            {
            }
        }

        #region BeginSaveProcess
        /// <summary>
        /// The selected tab picks the control handed to clsSave: list views for tabs 0, 2 and 3 and
        /// the matches tree for tab 1. Any failure, including a cancelled save, is swallowed.
        /// </summary>
        private void BeginSaveProcess()
        {
            try
            {
                int tabIndex = this.tabControlRightView.SelectedIndex;

                velteNex.App_Code.clsSave saveFiles = new velteNex.App_Code.clsSave();
                switch (tabIndex)
                {
                    case 0://Threads
                        saveFiles.dataList = this.listViewThreads;
                        saveFiles.ListViewSaveAs();
                        break;
                    case 1://Violations
                        saveFiles.dataTList = this.treeViolations;
                        saveFiles.TreeViewSaveAs();
                        break;
                    case 2://Queue
                        saveFiles.dataList = this.listViewQueued;
                        saveFiles.ListViewSaveAs();
                        break;
                    case 3://Errors
                        saveFiles.dataList = this.listViewErrors;
                        saveFiles.ListViewSaveAs();
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        private void treeViolations_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }

        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            BeginSaveProcess();
        }

        /// <summary>
        /// Caption and enabled state follow the selected tab. Save is enabled only while that tab's
        /// list or tree has entries; an unknown index shows a disabled "Save As".
        /// </summary>
        private void LoadSaveMenuItems()
        {
            if (tabControlRightView.SelectedIndex == 0)
            {
                mnuSave.Text = "Save Site URL's As";
                if (listViewThreads.Items.Count > 0)
                    mnuSave.Enabled = true;
                else
                    mnuSave.Enabled = false;
            }
            else if (tabControlRightView.SelectedIndex == 1)
            {
                mnuSave.Text = "Save Matches As";
                if (treeViolations.Nodes.Count > 0)
                    mnuSave.Enabled = true;
                else
                    mnuSave.Enabled = false;
            }
            else if (tabControlRightView.SelectedIndex == 2)
            {
                mnuSave.Text = "Save Url Queue As";
                if (listViewQueued.Items.Count > 0)
                    mnuSave.Enabled = true;
                else
                    mnuSave.Enabled = false;
            }
            else if (tabControlRightView.SelectedIndex == 3)
            {
                mnuSave.Text = "Save Error List As";
                if (this.listViewErrors.Items.Count > 0)
                    this.mnuSave.Enabled = true;
                else
                    mnuSave.Enabled = false;
            }
            else
            {
                mnuSave.Enabled = false;
                mnuSave.Text = "Save As";
            }
        }

        private void menuItemFile_Select(object sender, System.EventArgs e)
        {
        }

        private void listViewThreads_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the address in the fourth column of the selected site row in the browser.
        /// </summary>
        private void listViewThreads_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listViewThreads.Items.Count > 0)
            {
                ListViewItem item = listViewThreads.SelectedItems[0];
                velteNex.App_Code.clsAction.BrowseToSite(item.SubItems[3].Text);
            }
        }

        /// <summary>
        /// Opens the selected queued link; the queue list has a single column.
        /// </summary>
        private void listViewQueued_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listViewQueued.Items.Count > 0)
            {
                ListViewItem item = listViewQueued.SelectedItems[0];
                velteNex.App_Code.clsAction.BrowseToSite(item.SubItems[0].Text);
            }
        }

        /// <summary>
        /// After a Yes, it deletes the URL, matches and error history files in the Data folder; a
        /// failure on any file skips the ones after it.
        /// </summary>
        private void menuClearHistory_Click(object sender, System.EventArgs e)
        {
            string strPath = string.Empty;
            if (MessageBox.Show(this, "Are you sure you want to clear all history?",
                "Clear All History", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    velteNex.App_Code.clsData objData = new velteNex.App_Code.clsData();

                    strPath = @"\urlHistory.xml";
                    strPath = m_app_path + strPath;
                    objData.DeleteFile(strPath);

                    strPath = @"\matchesHistory.xml";
                    strPath = m_app_path + strPath;
                    objData.DeleteFile(strPath);

                    strPath = @"\errorHistory.xml";
                    strPath = m_app_path + strPath;
                    objData.DeleteFile(strPath);
                }
                catch { }
            }
        }

        /// <summary>
        /// Same cleanup as the stop paths (empty queue and results, animation hidden, Crawl
        /// enabled) but without touching timerStop.
        /// </summary>
        private void ResetMain()
        {
            queueURLS.Clear();
            resultsList.Clear();

            pictureBoxSpider_2.Visible = false;
            btnSearch.Enabled = true;
            GC.Collect();
            GC.WaitForPendingFinalizers();

        }

        /// <summary>
        /// clsSettings.IsStop is set by the Stop button and menu. This poll is what cleans up the UI
        /// when it is set while no fetch callback arrives.
        /// </summary>
        private void timerStop_Tick(object sender, System.EventArgs e)
        {
            if (clsSettings.IsStop)
            {
                queueURLS.Clear();
                resultsList.Clear();
                pictureBoxSpider_2.Visible = false;
                btnSearch.Enabled = true;
                GC.Collect();
                GC.WaitForPendingFinalizers();

                //check for stop
                timerStop.Enabled = false;
                timerStop.Stop();
            }
        }
    }
}
