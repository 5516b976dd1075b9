/*
 * Console-side access to saloon data and to a local file of table positions. The lookup methods
 * resolve a service from the DI Controller on each call and return its result. On failure they log
 * under the class logger and rethrow an ApplicationException carrying only the message. The
 * position methods share TableXML.xml in the process's working directory. AddToTableXMLFile makes
 * sure the file exists through CreateXMLFile, then replaces each given entry by Id using
 * DeleteFromXML and AddToXML, and ReadFromXML later looks up the x and y for one id.
 */
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Saloon.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Zennenex.POS.BusinessLogic.Console.Saloon
{
    public class Saloon
    {
        /// <summary>
        /// As in the SMS service, this is read once at type initialization to name the logger.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;

        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);

        public Saloon()
        {

        }
        public List<TableCategory> GetAll()
        {
            try
            {
                return Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Business.Shared.ITableCategoryService>().GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static List<Pager> GetAllPager()
        {
            try
            {
                return Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Business.Shared.IPagerService>().GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static Pager GetPagerById(int id)
        {
            try
            {
                return Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Business.Shared.IPagerService>().GetSingle(s => s.Id == id);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        
        public List<Model.Sales.EntityModels.Facture> GetTableInvoices(int tableId)
        {
            try
            {
                var serviceFacture = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Sales.Business.Shared.IFactureService>();
                // Returns open dine-in invoices on the table: FactureOutputId equals tableId, and
                // the invoice is not paid off, deleted or marked debit. Other service kinds on the
                // same output id are left out. The path list names the related data requested with
                // each invoice, from container menus and ware descriptions to member addresses,
                // the user and the driver.
                return serviceFacture.GetMany(f => f.FactureOutputId == tableId && f.IsPaidOff == false && f.IsDeleted == false && f.IsDebit == false && f.ServiceKind == (int)Zennenex.POS.SettingController.Model.ServiceKindType.Dine, 
                    new string[] { "FactureContainers", "Member", "FactureContainers.FactureContainerDescriptions", "FactureContainers.Menu", "FactureContainers.Ware", "FactureContainers.Ware.WareDescriptions", "FactureContainers.Ware.WareDescriptions.Description", "Member.MemberGroups",
                    "Member.MemberKind","Member.Region","FactureContainers.FactureContainerDescriptions.Description","User", "Member.MemberAddresses", "Driver" });
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static List<Garcon> GetAllGarcons()
        {
            try
            {
                var garconService = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Business.Shared.IGarconService>();
                var pagerService = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Saloon.Business.Shared.IPagerService>();
                return garconService.GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        
        public static void UpdateChangeDriver(List<Driver> model)
        {
            try
            {
                var driverService = Infrastructure.DependencyInjection.Controller.GetService<Zennenex.POS.Delivery.Business.Shared.IDriverService>();
                // Drivers are edited one at a time through IDriverService. An exception ends the
                // loop, so drivers after the failing one are not edited.
                foreach (var driver in model)
                {
                    driverService.Edit(driver);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        
        public static void AddToTableXMLFile(List<Driver> drivers)
        {
            try
            {
                // CreateXMLFile must run first, because the Load below needs the file to exist.
                CreateXMLFile();
                string fileName = "TableXML.xml";
                XmlTextReader xmlReader = new XmlTextReader(fileName);
                // The reader refuses DTDs and resolves no external resources, so a file with a
                // DOCTYPE makes Load throw. It is closed right after loading so the file is free
                // for the saves that follow.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.XmlResolver = null;
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(xmlReader);
                xmlReader.Close();
                // Each driver's entry is removed by Id and then appended again. Calling this twice
                // for the same driver therefore leaves one entry with the newest position, at the
                // end of the list.
                foreach (var table in drivers)
                {
                    DeleteFromXML(fileName, xmlDoc, table);
                    AddToXML(fileName, xmlDoc, table);
                }
                // AddToXML already saves after each append; this save writes the finished document
                // once more.
                xmlDoc.Save(fileName);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        static void CreateXMLFile()
        {
            try
            {
                string fileName = "TableXML.xml";
                string defaultValue = "0";
                // An existing file is left as it is. A new file starts with a single seed table
                // whose id, x and y are all 0, and that entry stays unless an Id of 0 is saved
                // over it.
                if (!System.IO.File.Exists("TableXML.xml"))
                {
                    XElement root = new XElement("tables", new XElement("table",
                                    new XElement("id", defaultValue),
                                    new XElement("x", defaultValue),
                                    new XElement("y", defaultValue)
                                    )
                                );
                    root.Save(fileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        static void AddToXML(string fileName, XmlDocument xmlDoc, Driver table)
        {
            try
            {
                // Builds a table element with id, x and y children, in that order, from the
                // Driver's Id, TableLocationX and TableLocationY. ReadFromXML depends on every
                // table having all three children.
                System.Xml.XmlElement xmlElementTable = xmlDoc.CreateElement("table");
                //id
                System.Xml.XmlElement xmlElementTableId = xmlDoc.CreateElement("id");
                xmlElementTableId.InnerText = table.Id.ToString();
                xmlElementTable.AppendChild(xmlElementTableId);
                //x
                System.Xml.XmlElement xmlElementTableX = xmlDoc.CreateElement("x");
                xmlElementTableX.InnerText = table.TableLocationX.ToString();
                xmlElementTable.AppendChild(xmlElementTableX);
                //y   
                System.Xml.XmlElement xmlElementTableY = xmlDoc.CreateElement("y");
                xmlElementTableY.InnerText = table.TableLocationY.ToString();
                xmlElementTable.AppendChild(xmlElementTableY);

                // The element is appended under the root tables element and written to disk at
                // once.
                xmlDoc.DocumentElement.AppendChild(xmlElementTable);
                xmlDoc.Save(fileName);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        static void DeleteFromXML(string fileName, XmlDocument xmlDoc, Driver table)
        {
            try
            {
                // The path matches a table whose id child text equals the Id. SelectSingleNode
                // returns only the first match, so at most one entry is removed per call, and a
                // missing entry is skipped.
                string xpath = "/tables/table[id='" + table.Id.ToString() + "']";
                System.Xml.XmlNode node = xmlDoc.SelectSingleNode(xpath);//locate your element here
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// x and y are ref parameters, so they keep the caller's values when the file is missing or
        /// the id is not found.
        /// </summary>
        public static void ReadFromXML(int id, ref int x, ref int y)
        {
            try
            {
                string fileName = "TableXML.xml";
                if (System.IO.File.Exists(fileName))
                {
                    // Three navigators over the same file walk the id, x and y lists side by side.
                    // The nth id is paired with the nth x and the nth y, and the loop stops when
                    // any list runs out.
                    System.Xml.XPath.XPathDocument xPathDoc = new System.Xml.XPath.XPathDocument(fileName);
                    System.Xml.XPath.XPathNavigator xNav = xPathDoc.CreateNavigator();
                    System.Xml.XPath.XPathExpression xExp1 = xNav.Compile("/tables/table/id");
                    System.Xml.XPath.XPathDocument xPathDoc2 = new System.Xml.XPath.XPathDocument(fileName);
                    System.Xml.XPath.XPathNavigator xNav2 = xPathDoc2.CreateNavigator();
                    System.Xml.XPath.XPathExpression xExp2 = xNav2.Compile("/tables/table/x");
                    System.Xml.XPath.XPathDocument xPathDoc3 = new System.Xml.XPath.XPathDocument(fileName);
                    System.Xml.XPath.XPathNavigator xNav3 = xPathDoc3.CreateNavigator();
                    System.Xml.XPath.XPathExpression xExp3 = xNav3.Compile("/tables/table/y");
                    System.Xml.XPath.XPathNodeIterator iternodetable = xNav.Select(xExp1);
                    System.Xml.XPath.XPathNodeIterator iternodetableX = xNav2.Select(xExp2);
                    System.Xml.XPath.XPathNodeIterator iternodetableY = xNav3.Select(xExp3);
                    while (iternodetable.MoveNext() && iternodetableX.MoveNext() && iternodetableY.MoveNext())
                    {
                        System.Xml.XPath.XPathNavigator nav2table = iternodetable.Current.Clone();
                        System.Xml.XPath.XPathNavigator nav2tableX = iternodetableX.Current.Clone();
                        System.Xml.XPath.XPathNavigator nav2tableY = iternodetableY.Current.Clone();
                        // Ids are compared as text. For example, with entries (0,0,0) and
                        // (5,120,40), ReadFromXML(5, ref x, ref y) skips the first, matches the
                        // second and sets x to 120 and y to 40. A non-numeric x or y makes
                        // Convert.ToInt32 throw, which is logged and wrapped below.
                        if (nav2table.Value.ToString() == id.ToString())
                        {
                            x = Convert.ToInt32(nav2tableX.Value.ToString());
                            y = Convert.ToInt32(nav2tableY.Value.ToString());
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
