/*
 * Acts as the add-in object inside Word. It is built from a runtime service provider. Initialize
 * obtains the Word application object and registers the instance in Globals. FinishInitialization
 * then attaches the Startup and Shutdown handlers and starts up. The startup handler builds the
 * CustomMenu on Word's menu bar and the shutdown handler removes it; each one reports exceptions
 * in a message box. The caching and data-binding members either forward to the runtime's data host
 * or do nothing.
 */
namespace Word2003Tools4Zenvator
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    
    
    /// <summary>
    ///   Represents the state and behavior of the add-in that is bound to a document at the application level.
    /// </summary>
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    [StartupObject(0)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ThisAddIn : Microsoft.Office.Tools.AddIn, IStartup
    {
        /// <summary>
        /// The title of this add-in.
        /// </summary>
        public const string ADDIN_TITLE = "Word 2003 tools for Zenvator";

        /// <summary>
        ///   Represents the data host for the item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private IRuntimeServiceProvider RuntimeCallback;
        
        /// <summary>
        ///   Represents the host item for the item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private IHostItemProvider HostItemHost;
        
        /// <summary>
        ///   Represents the data host for the item.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ICachedDataProvider DataHost;

        /// <summary>
        /// Word's application object. It is null until Initialize reads it from the host, and the
        /// startup handler hands it to CustomMenu.
        /// </summary>
        internal Microsoft.Office.Interop.Word.Application Application;
        /// <summary>
        /// Set by the startup handler; stays null if the CustomMenu constructor throws.
        /// </summary>
        private CustomMenu menu;

        private object missing = System.Type.Missing;
        
        #region Code generated with Visual Studio for Applications
        
        /// <summary>
        /// Passes the host item provider from RuntimeCallback to the base and keeps
        /// RuntimeCallback, which Initialize needs to fetch its other services.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ThisAddIn(IRuntimeServiceProvider RuntimeCallback)
                : 
                base(((IHostItemProvider)(RuntimeCallback.GetService(typeof(IHostItemProvider)))), RuntimeCallback, "AddIn", null, "ThisAddIn")
        {
            this.RuntimeCallback = RuntimeCallback;
        }
        
        /// <summary>
        /// Order matters: the host item provider must be fetched before GetHostObject can supply
        /// Application, and Globals is set before any later step could reach it.
        /// BeginInitialization opens an initialization phase that InitializeDataBindings closes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Initialize()
        {
            HostItemHost = ((IHostItemProvider)(RuntimeCallback.GetService(typeof(IHostItemProvider))));
            DataHost = ((ICachedDataProvider)(RuntimeCallback.GetService(typeof(ICachedDataProvider))));
            object obj = null;
            HostItemHost.GetHostObject("Microsoft.Office.Interop.Word.Application", "Application", out obj);
            Application = ((Microsoft.Office.Interop.Word.Application)(obj));
            // Registers the instance in Globals, whose setter throws if an instance is already
            // stored, so Initialize must not run twice.
            Globals.ThisAddIn = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
            BeginInitialization();
        }
        
        /// <summary>
        /// InternalStartup attaches the Startup and Shutdown handlers before OnStartup runs, so the
        /// startup handler is in place when startup is signalled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FinishInitialization()
        {
            InternalStartup();
            OnStartup();
        }

    #region Cached Data Members
    
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		[EditorBrowsable(EditorBrowsableState.Never)]
    		private void InitializeCachedData()
    		{
    			// With no data host nothing is cached, and the cache is filled only when the host
    			// reports it initialized.
    			if ((DataHost == null))
    			{
    				return;
    			}
    			if (DataHost.IsCacheInitialized)
    			{
    				DataHost.FillCachedData(this);
    			}
    		}
    #endregion

    #region Data Binding Code
    
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		[EditorBrowsable(EditorBrowsableState.Never)]
    		private void InitializeData()
    		{
    		}
    
    		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    		[EditorBrowsable(EditorBrowsableState.Never)]
    		private void BindToData()
    		{
    		}

            /// <summary>
            /// This and the other caching helpers call DataHost directly, so they require the data
            /// host obtained in Initialize to be non-null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            private void StartCaching(string MemberName)
            {
                DataHost.StartCaching(this, MemberName);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            private void StopCaching(string MemberName)
            {
                DataHost.StopCaching(this, MemberName);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            private bool IsCached(string MemberName)
            {
                return DataHost.IsCached(this, MemberName);
            }
    #endregion
    
        /// <summary>
        /// BeginInit here is paired with EndInit in EndInitialization, which is reached through
        /// InitializeDataBindings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            this.EndInit();
        }
        
        /// <summary>
        /// Empty: no controls or components are created on the host.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeControls()
        {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return DataHost.NeedsFill(this, MemberName);
        }

        /// <summary>
        /// BindToData does nothing, so this only closes the initialization phase opened at the end
        /// of Initialize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitializeDataBindings()
        {
            this.BindToData();
            this.EndInitialization();
            }
        
        /// <summary>
        /// Adds nothing to the base shutdown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnShutdown()
        {
            base.OnShutdown();
        }
        
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Builds the custom menu, which first removes any existing popup tagged with the same id
        /// and then adds a fresh one. Any exception is reported by its message text and not
        /// rethrown.
        /// </summary>
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                menu = new CustomMenu(Application);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes the menu popup again. Any exception here, including one from a menu that was
        /// never built, is shown as a message rather than rethrown.
        /// </summary>
        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            try
            {
                menu.Delete(Application);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    
        #endregion

        #region VSTO generated code

        /// <summary>
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        #endregion        
    }

    /// <summary>
    /// Static holder for the add-in instance, so code without a reference to it can still reach it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class Globals
    {
        
        public Globals()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThisAddIn _ThisAddIn;
        
        internal static ThisAddIn ThisAddIn
        {
            set
            {
                // Assigning while the slot is still null stores the value, so a null assignment
                // leaves it open. Once an instance is stored, any further assignment, even of the
                // same instance, throws NotSupportedException.
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                    return;
                }
                throw new System.NotSupportedException();
            }
            get
            {
                return _ThisAddIn;
            }
        }
    }
}
