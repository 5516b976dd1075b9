/*
 * Drives one fingerprint scanner and a template database. initialize connects lazily to the first
 * attached scanner, opens the template store through an OLE DB connection string, and builds a
 * matcher and a SqlConnection for serial lookups. Identify captures one image, extracts its
 * template and matches it against every stored template, returning the matched serial or -1. Save
 * adds a template under the next serial read from the Fingerprints table, and Delete removes one
 * by serial. SetDatabaseInfo supplies the settings that initialize uses, and Save relies on the
 * fields that an earlier Identify, Capture or Delete has initialized.
 */
using Suprema;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;

namespace Zennenex.FingerPrint.Business
{
    public class FingerPrintController : ISynchronizeInvoke
    {
        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        private static FingerPrintController _instance;

        public static FingerPrintController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FingerPrintController();
                return _instance;
            }
        }

        private UFScannerManager m_ScannerManager;
        private UFScanner m_Scanner;
        private UFDatabase m_Database;
        private UFMatcher m_Matcher;
        private SqlConnection connection;

        private string _databaseServerName;
        private string _databaseName;
        private bool _databaseIsWindowsAuthentication;
        private string _databaseUserId;
        private string _databasePassword;

        private const int MAX_TEMPLATE_SIZE = 1024;
        private bool _isInitialized = false;

        /// <summary>
        /// Private so that instances come only from Instance; the controller passes itself to the
        /// scanner manager as its ISynchronizeInvoke.
        /// </summary>
        private FingerPrintController()
        {
            m_ScannerManager = new UFScannerManager(this);
            m_Scanner = null;
            m_Database = null;
            m_Matcher = null;
        }

        /// <summary>
        /// Clearing the flag makes the next operation rebuild the scanner, database, matcher and
        /// SqlConnection with these values.
        /// </summary>
        public void SetDatabaseInfo(string servername, string databaseName, bool isWindowsAuthentication, string userId, string password)
        {
            _databaseServerName = servername;
            _databaseName = databaseName;
            _databaseIsWindowsAuthentication = isWindowsAuthentication;
            _databaseUserId = userId;
            _databasePassword = password;
            _isInitialized = false;
        }
       

        /// <summary>
        /// Capture goes through the same path as Identify, so every capture also tries to match the
        /// finger.
        /// </summary>
        public FingerPrintData Capture()
        {
            return Identify();
        }

        public FingerPrintData Identify()
        {
            initialize();
            // The buffer holds up to MAX_TEMPLATE_SIZE bytes; TemplateSize records how many the
            // extract filled, and both are copied into the result.
            byte[] Template = new byte[MAX_TEMPLATE_SIZE];
            int TemplateSize;
            extractTemplate(Template, out TemplateSize);
            FingerPrintData fingerPrintData = new FingerPrintData();
            fingerPrintData.Data = Template;
            fingerPrintData.Bitmap = getBitmap(m_Scanner);
            fingerPrintData.TemplateSize = TemplateSize;
            UFD_STATUS status;
            byte[][] FPTemplates = null;
            int[] FPSerialNumbers = null;
            int[] FPWeights = null;
            int NumOfFPTemplates;
            int Score = 0;
            int numOfFPTemplates;
            m_Database.GetDataNumber(out numOfFPTemplates);
            
            // When the store is empty the matcher is skipped and Score stays 0, so the check below
            // sets Serial to -1.
            if (numOfFPTemplates != 0)
            {
                status = m_Database.GetTemplateListWithSerial(out FPTemplates, out FPWeights, out NumOfFPTemplates, out FPSerialNumbers);
                if (status != UFD_STATUS.UFD_ST_OK)
                {
                    throw new Exception("خطایی در هنگام خواندن اطلاعات اثر انگشت اتفاق افتاده است. لطفا دوباره تلاش کنید");
                }
                UFM_STATUS result = m_Matcher.Identify(Template, TemplateSize, FPTemplates, FPWeights, NumOfFPTemplates, 5000, out Score);
                if (result != UFM_STATUS.UFM_OK)
                {
                    throw new Exception("خطایی در هنگام تطبیق اثر انگشت اتفاق افتاده است. لطفا دوباره تلاش کنید");
                }
            }

            // Score indexes the serial array returned with the templates, and -1 means no match;
            // for example, Score 2 takes FPSerialNumbers[2].
            if ((numOfFPTemplates != 0) & (Score != -1))
            {
                fingerPrintData.Serial = FPSerialNumbers[Score];
            }
            else
            {
                fingerPrintData.Serial = -1;
            }

            return fingerPrintData;
        }

        public void Save(FingerPrintData fingerPrintData)
        {
            UFD_STATUS status;
            // The new key is one above the current maximum, so a maximum of 7 gives "8".
            // Afterwards the maximum is read again and stored in Serial. This needs m_Database and
            // connection, which exist only after initialize has run.
            int Serial = getLastSerial();
            int i = Serial + 1;
           
            status = m_Database.AddData(i.ToString(), 0, fingerPrintData.Data, fingerPrintData.TemplateSize,null,0,"");
            if (status != UFD_STATUS.UFD_ST_OK)
            {
                throw new Exception("خطایی در هنگام ذخیره اطلاعات اثر انگشت اتفاق افتاده است");
            }
            int lastSerial = getLastSerial();
           fingerPrintData.Serial = lastSerial;
        }

        public void Delete(int serial)
        {
            initialize();
            m_Database.RemoveDataBySerial(serial);
        }

        private void initialize()
        {
            // _isInitialized is set only at the end, so any exception leaves it false and the next
            // call starts over from the beginning.
            if (_isInitialized)
                return;

            UFS_STATUS resultUFS;

            String strError;

            resultUFS = m_ScannerManager.Init();

            // A manager that is already initialized counts as success.
            if (resultUFS != UFS_STATUS.UFS_OK && resultUFS != UFS_STATUS.UFS_ERR_ALREADY_INITIALIZED)
            {
                UFScanner.GetErrorString(resultUFS, out strError);

                throw new Exception("خطایی در هنگام اتصال به دستگاه اتفاق افتاده است" + Environment.NewLine + strError);
            }

            int DeviceCount = m_ScannerManager.Scanners.Count;

            if (DeviceCount == 0)
            {
                throw new Exception("هیچ دستگاهی به سیستم متصل نیست");
            }

            // Only the first attached scanner is used.
            m_Scanner = m_ScannerManager.Scanners[0];

            m_Database = new UFDatabase();

            UFD_STATUS resultUFD;

            string connectionString;
            // With Windows authentication, the user id and password are left out.
            if (_databaseIsWindowsAuthentication)
            {
                connectionString = string.Format("Provider=SQLOLEDB;Data Source={0};Initial Catalog={1}", _databaseServerName, _databaseName);
            }
            else
            {
                connectionString = string.Format("Provider=SQLOLEDB;Data Source={0};Initial Catalog={1};User Id={2};Password={3}", _databaseServerName, _databaseName, _databaseUserId, _databasePassword);
            }

            resultUFD = m_Database.Open(connectionString, null, null);

            if (resultUFD != UFD_STATUS.UFD_ST_OK)
            {
                throw new Exception("خطایی در هنگام برقراری ارتباط با دستگاه اتفاق افتاده است");
            }
            connection = new SqlConnection();
            // Integrated Security receives the bool formatted as True or False.
            connection.ConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security={2};User Id={3};Password={4}", _databaseServerName, _databaseName, _databaseIsWindowsAuthentication, _databaseUserId, _databasePassword);
            m_Matcher = new UFMatcher();
            _isInitialized = true;
        }

        private Bitmap getBitmap(UFScanner scanner)
        {
            Bitmap Image;
            int BitmapSize;

            // Reads the image from m_Scanner's capture buffer, which the last capture filled.
            m_Scanner.GetCaptureImageBuffer(out Image, out BitmapSize);
            return Image;
        }

        private int getLastSerial()
        {
            SqlCommand selectCommand = new SqlCommand();
            // ISNULL makes an empty table yield 0, so the first saved serial is 1.
            selectCommand.CommandText = "SELECT ISNULL(MAX(Serial), 0) FROM Fingerprints";
            selectCommand.Connection = connection;
            // The connection is opened and closed around each query.
            connection.Open();
            int serial = (int)selectCommand.ExecuteScalar();
            connection.Close();
            return serial;
        }
        /// <summary>
        /// Clears the capture buffer, then captures and extracts. Each pass either breaks on a
        /// successful extract or throws, so the method returns true only after it gets one good
        /// template.
        /// </summary>
        private bool extractTemplate(byte[] Template, out int TemplateSize)
        {
            m_Scanner.ClearCaptureImageBuffer();
            TemplateSize = 0;
            UFS_STATUS result;
            while (true)
            {
                result= m_Scanner.CaptureSingleImage();
                if (result != UFS_STATUS.UFS_OK)
                {
                    throw new Exception("خطایی در هنگام اسکن اثر انگشت اتفاق افتاد. لطفا دوباره تلاش کنید");
                }

                int Quality;
                result = m_Scanner.Extract(Template, out TemplateSize, out Quality);

                if (result == UFS_STATUS.UFS_OK)
                {
                    break;
                }
                else
                {
                    throw new Exception("خطایی در هنگام اسکن اثر انگشت اتفاق افتاد. لطفا دوباره تلاش کنید");
                }

            }
            return true;
        }
        /// <summary>
        /// Each ISynchronizeInvoke member throws NotSupportedException.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            throw new NotSupportedException();
        }

        public object EndInvoke(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public object Invoke(Delegate method, object[] args)
        {
            throw new NotSupportedException();
        }

        public bool InvokeRequired
        {
            get { throw new NotSupportedException(); }
        }
    }
}
