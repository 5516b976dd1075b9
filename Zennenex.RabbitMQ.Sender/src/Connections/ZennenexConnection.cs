/*
 * Provides broker connection settings: a fixed user name and password, and a host taken from the
 * server part of the application's database connection string. The host is worked out again on
 * every HostName read.
 */
using Zennenex.Utility;
using Zennenex.Utility.LogManager;
using System;
using System.Linq;
using System.Reflection;

namespace Zennenex.RabbitMQ.Sender.Connections
{
    public class ZennenexConnection : IConnection
    {
        public ZennenexConnection()
        { }

        public string UserName
        {
            get
            {
                return "rabbitmq";
            }
        }



        public string Password
        {
            get
            {
                return "<password>";
            }
        }
       
        public string HostName
        {
            get
            {
                return GetIpAddress();

            }
        }


        private string GetIpAddress()
        {
            try
            {
            
                // Parts are split on ';' and not trimmed, so only a part that starts exactly with
                // "Data Source=" matches. If none does, connStringPart is null and the next line
                // throws.
                var connStringPart = ConnectionUtility.ConnectionString.Split(';').FirstOrDefault(s => s.StartsWith("Data Source="));
                return connStringPart.Replace("Data Source=", "").Split('\\')[0];
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message+ " مشکل در پیدا کردن آدرس سرور ");
            }
        }


    }
}
