/*
 * Contract every caller-ID hardware controller implements: open and close the device, and track
 * per-line state. It also accepts raw messages, parses them into ParsedBuffer results, reports
 * completed buffers via BufferCompleted, and lists missed calls.
 */
using Zennenex.CallerId.Model;
using System;
using System.Collections.Generic;

namespace Zennenex.CallerId.Business.Devices
{
    public interface IDeviceController
    {
        Action<ControllerBuffer> BufferCompleted { get; set; }

        bool _isTest { get; set; }

        DeviceInfo DeviceInfo { get; }
        CallerIdLine[] Lines { get; }

        bool IsOpen { get; }

        bool Open();
        bool Close();

        void AddToBuffer(ICidrMessage message);

        ParsedBuffer Parse(ICidrMessage buffer);

        void OnNewIncomingCall(int callId, int lineNumber);
        void OnNewEvent(int callId, int lineNumber, CallerIdEventType eventType);

        IEnumerable<CallerIdLine> GetMissedCalls();
    }
}
