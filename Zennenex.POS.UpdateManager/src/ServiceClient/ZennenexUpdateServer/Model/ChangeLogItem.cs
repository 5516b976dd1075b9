/*
 * One change-log line of a version: its text and ChangeLogType.
 */
using System;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class ChangeLogItem
    {
        public string Text { get; set; }
        public ChangeLogType Type { get; set; }
    }
}
