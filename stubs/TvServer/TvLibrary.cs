// Stand-in for the MediaPortal TV Server's TvLibrary assemblies (TvLibrary.Interfaces, TvLibrary.Channels,
// TvLibrary.Epg), written from the calls EPG Cleaner makes; not a copy of the real product.
using System;
using System.Collections.Generic;

namespace TvLibrary.Interfaces
{
    /// <summary>A tuned channel.</summary>
    public interface IChannel
    {
    }

    /// <summary>The server's services, one a type.</summary>
    public class GlobalServiceProvider
    {
        private static readonly GlobalServiceProvider _instance = new GlobalServiceProvider();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static GlobalServiceProvider Instance
        {
            get { return _instance; }
        }

        public T Get<T>()
        {
            lock (_services)
            {
                return (T)_services[typeof(T)];
            }
        }

        public bool IsRegistered<T>()
        {
            lock (_services)
            {
                return _services.ContainsKey(typeof(T));
            }
        }

        public void Add<T>(T service)
        {
            lock (_services)
            {
                _services[typeof(T)] = service;
            }
        }

        public void Remove<T>()
        {
            lock (_services)
            {
                _services.Remove(typeof(T));
            }
        }
    }
}

namespace TvLibrary.Channels
{
    /// <summary>A DVB channel, known by its network, transport stream and service ids.</summary>
    public class DVBBaseChannel : TvLibrary.Interfaces.IChannel
    {
        public int NetworkId { get; set; }
        public int TransportId { get; set; }
        public int ServiceId { get; set; }
    }
}

namespace TvLibrary.Epg
{
    /// <summary>The EPG received for one channel.</summary>
    public class EpgChannel
    {
        public EpgChannel(TvLibrary.Interfaces.IChannel channel)
        {
            Channel = channel;
            Programs = new List<EpgProgram>();
        }

        public TvLibrary.Interfaces.IChannel Channel { get; private set; }
        public List<EpgProgram> Programs { get; private set; }
    }

    public class EpgProgram
    {
        public EpgProgram(DateTime startTime, DateTime endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
            Text = new List<EpgLanguageText>();
        }

        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        /// <summary>The program's texts, one a language.</summary>
        public List<EpgLanguageText> Text { get; private set; }
    }

    public class EpgLanguageText
    {
        public EpgLanguageText(string language, string title, string description, string genre, int starRating,
                               string classification, int parentalRating)
        {
            Language = language;
            Title = title;
            Description = description;
            Genre = genre;
            StarRating = starRating;
            Classification = classification;
            ParentalRating = parentalRating;
        }

        public string Language { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Genre { get; private set; }
        public int StarRating { get; private set; }
        public string Classification { get; private set; }
        public int ParentalRating { get; private set; }
    }
}
