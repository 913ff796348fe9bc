/*
 * Holds one event per device or connection callback and raises it from the matching On method,
 * each of which tests the event for null first, so a call with no subscribers does nothing.
 * IsDisconnectEventNull gives outside code that null test, which C# allows on an event only inside
 * its own class.
 */
using System;

/// <summary>
/// Hands device and connection callbacks on to whoever listens.
/// </summary>
public class EventDispatcher
{
    public event Action DisconnectEvent;
    public event Action<bool> SimulatorEvent;
    public event Action<string> CarrierNameEvent;
    public event Action<string> RefererNameEvent;
    public event Action<UM_ImagePickResult> ImageEvent;

    public bool IsDisconnectEventNull()
    {
        return DisconnectEvent == null;
    }

    public void OnDisconnect()
    {
        if (DisconnectEvent != null)
        {
            DisconnectEvent();
        }
    }

    public void OnCheckSimulator(bool isSimulator)
    {
        if (SimulatorEvent != null)
        {
            SimulatorEvent(isSimulator);
        }
    }

    public void OnGetCarrierName(string name)
    {
        if (CarrierNameEvent != null)
        {
            CarrierNameEvent(name);
        }
    }

    public void OnRefererName(string name)
    {
        if (RefererNameEvent != null)
        {
            RefererNameEvent(name);
        }
    }

    public void OnImage(UM_ImagePickResult result)
    {
        if (ImageEvent != null)
        {
            ImageEvent(result);
        }
    }
}
