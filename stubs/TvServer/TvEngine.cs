// Stand-in for the MediaPortal TV Server's plug-in, event and power-scheduler interfaces (TvEngine, TvEngine.Events,
// TvEngine.PowerScheduler), written from the calls EPG Cleaner makes; not a copy of the real product.
using System;
using System.Collections.Generic;
using TvControl;
using TvEngine.PowerScheduler.Interfaces;
using TvLibrary.Epg;

namespace TvEngine
{
    /// <summary>A TV server plug-in: the server starts and stops it, SetupTv shows its setup section.</summary>
    public interface ITvServerPlugin
    {
        string Name { get; }
        string Version { get; }
        string Author { get; }
        bool MasterOnly { get; }
        void Start(IController controller);
        void Stop();
        SetupTv.SectionSettings Setup { get; }
    }
}

namespace TvEngine.Events
{
    public delegate void TvServerEventHandler(object sender, EventArgs eventArgs);

    /// <summary>The server's event service (GlobalServiceProvider).</summary>
    public interface ITvServerEvent
    {
        event TvServerEventHandler OnTvServerEvent;
    }

    public enum TvServerEventType
    {
        /// <summary>The server has imported the EPG of a channel (TvServerEventArgs.EpgChannel).</summary>
        ImportEpgPrograms
    }

    public class TvServerEventArgs : EventArgs
    {
        public TvServerEventArgs(TvServerEventType eventType, EpgChannel epgChannel)
        {
            EventType = eventType;
            EpgChannel = epgChannel;
        }

        public TvServerEventType EventType { get; private set; }
        public EpgChannel EpgChannel { get; private set; }
    }

    /// <summary>The host's event service: raises OnTvServerEvent.</summary>
    public class TvServerEventDispatcher : ITvServerEvent
    {
        public event TvServerEventHandler OnTvServerEvent;

        public void Fire(TvServerEventArgs args)
        {
            TvServerEventHandler handler = OnTvServerEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}

namespace TvEngine.PowerScheduler.Interfaces
{
    /// <summary>Something that can keep the server from shutting down (standby).</summary>
    public interface IStandbyHandler
    {
        bool DisAllowShutdown { get; }
        void UserShutdownNow();
        string HandlerName { get; }
    }

    /// <summary>The server's power scheduler service (GlobalServiceProvider).</summary>
    public interface IPowerScheduler
    {
        void Register(IStandbyHandler handler);
        void Unregister(IStandbyHandler handler);
    }
}

namespace TvEngine.PowerScheduler
{
    /// <summary>The host's power scheduler: keeps the registered standby handlers.</summary>
    public class PowerScheduler : IPowerScheduler
    {
        private readonly List<IStandbyHandler> _handlers = new List<IStandbyHandler>();

        public void Register(IStandbyHandler handler)
        {
            lock (_handlers)
            {
                if (!_handlers.Contains(handler))
                {
                    _handlers.Add(handler);
                }
            }
        }

        public void Unregister(IStandbyHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Remove(handler);
            }
        }

        /// <summary>True while a registered handler disallows shutdown.</summary>
        public bool IsShutdownDisallowed
        {
            get
            {
                lock (_handlers)
                {
                    return _handlers.Exists(h => h.DisAllowShutdown);
                }
            }
        }
    }
}
