// Stand-in for the EmbedIO web server library (not served for net48): IPBanningModule. A client IP is banned when it
// sends more than MaxRequestsPerSecond requests within one second, or when log lines about its requests match one
// of the regex rules at least maxMatchRequests times within secondsMatchingPeriod. A banned IP's new connections
// are dropped and its requests on open connections answered 403, until the ban time has passed.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EmbedIO.Internal;
using Swan.Logging;

namespace EmbedIO.Security
{
    public sealed class IPBanningModule : IWebModule, IDisposable
    {
        private readonly ConcurrentDictionary<IPAddress, DateTime> _bannedUntil = new ConcurrentDictionary<IPAddress, DateTime>();
        private readonly ConcurrentDictionary<IPAddress, Queue<long>> _requests = new ConcurrentDictionary<IPAddress, Queue<long>>();
        private readonly ConcurrentDictionary<IPAddress, Queue<long>> _matches = new ConcurrentDictionary<IPAddress, Queue<long>>();
        private readonly List<Regex> _rules = new List<Regex>();
        private readonly Timer _purgeTimer;
        private int _maxMatchRequests;
        private long _matchingPeriodTicks;

        /// <summary>
        /// No whitelist is taken, so any address, loopback included, can be banned. EmbedIO's
        /// IPBanningModule also takes a whitelist of addresses it never bans.
        /// </summary>
        internal IPBanningModule(string baseRoute, TimeSpan banTime)
        {
            BaseRoute = RouteMatcher.Normalize(baseRoute);
            BanTime = banTime;
            _purgeTimer = new Timer(_ => Purge(), null, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
        }

        public string BaseRoute { get; }

        public bool IsFinalHandler => false;

        public TimeSpan BanTime { get; }

        /// <summary>0 = no limit.</summary>
        public int MaxRequestsPerSecond { get; private set; }

        public IPBanningModule WithMaxRequestsPerSecond(int maxRequests)
        {
            MaxRequestsPerSecond = Math.Max(0, maxRequests);
            return this;
        }

        /// <summary>
        /// Bans an IP once maxMatchRequests log lines about its requests, each matching one of the regular
        /// expressions, fall within secondsMatchingPeriod seconds.
        /// </summary>
        public IPBanningModule WithRegexRules(int maxMatchRequests, int secondsMatchingPeriod, params string[] regex)
        {
            _maxMatchRequests = Math.Max(1, maxMatchRequests);
            _matchingPeriodTicks = TimeSpan.FromSeconds(Math.Max(1, secondsMatchingPeriod)).Ticks;
            foreach (var pattern in regex ?? new string[0])
                _rules.Add(new Regex(pattern, RegexOptions.Compiled | RegexOptions.CultureInvariant));
            return this;
        }

        public Task HandleRequestAsync(IHttpContext context)
        {
            var address = context.RemoteEndPoint.Address;
            if (!IsBanned(address) && MaxRequestsPerSecond > 0
                && CountWithin(_requests, address, TimeSpan.TicksPerSecond) > MaxRequestsPerSecond)
            {
                Ban(address, $"more than {MaxRequestsPerSecond} requests per second");
            }

            if (IsBanned(address))
            {
                if (context is HttpContextImpl impl) impl.CloseConnection = true;
                context.Response.StatusCode = 403;
                context.SendDataAsync(new { error = new { errorCode = 403, message = "Forbidden: this address is banned." } });
            }

            return Task.CompletedTask;
        }

        public void Dispose() => _purgeTimer.Dispose();

        internal bool IsBanned(IPAddress address)
        {
            if (!_bannedUntil.TryGetValue(address, out var until)) return false;
            if (until > DateTime.UtcNow) return true;
            _bannedUntil.TryRemove(address, out _);
            return false;
        }

        /// <summary>Called by the server with every log line about a request from address.</summary>
        internal void OnLogLine(IPAddress address, string line)
        {
            if (_rules.Count == 0 || IsBanned(address) || !_rules.Any(r => r.IsMatch(line))) return;
            if (CountWithin(_matches, address, _matchingPeriodTicks) >= _maxMatchRequests)
                Ban(address, $"{_maxMatchRequests} matching log lines within {TimeSpan.FromTicks(_matchingPeriodTicks).TotalSeconds} s");
        }

        private void Ban(IPAddress address, string reason)
        {
            _bannedUntil[address] = DateTime.UtcNow + BanTime;
            if (_requests.TryGetValue(address, out var requests)) lock (requests) requests.Clear();
            if (_matches.TryGetValue(address, out var matches)) lock (matches) matches.Clear();
            Logger.Info($"IP {address} banned for {BanTime.TotalMinutes} min: {reason}.", nameof(IPBanningModule));
        }

        /// <summary>Records an event for address now and returns how many fall within the last windowTicks.</summary>
        private static int CountWithin(ConcurrentDictionary<IPAddress, Queue<long>> table, IPAddress address, long windowTicks)
        {
            var now = Stopwatch.GetTimestamp();
            var window = (long)(windowTicks * (Stopwatch.Frequency / (double)TimeSpan.TicksPerSecond));
            var queue = table.GetOrAdd(address, _ => new Queue<long>());
            lock (queue)
            {
                queue.Enqueue(now);
                while (queue.Count > 0 && now - queue.Peek() > window) queue.Dequeue();
                return queue.Count;
            }
        }

        private void Purge()
        {
            var now = DateTime.UtcNow;
            foreach (var pair in _bannedUntil.Where(p => p.Value <= now).ToList()) _bannedUntil.TryRemove(pair.Key, out _);

            var stamp = Stopwatch.GetTimestamp();
            var oldest = Math.Max(TimeSpan.TicksPerSecond, _matchingPeriodTicks) * (Stopwatch.Frequency / (double)TimeSpan.TicksPerSecond);
            PurgeTable(_requests, stamp, oldest);
            PurgeTable(_matches, stamp, oldest);
        }

        private static void PurgeTable(ConcurrentDictionary<IPAddress, Queue<long>> table, long now, double oldest)
        {
            foreach (var pair in table.ToList())
            {
                lock (pair.Value)
                {
                    if (pair.Value.Count == 0 || now - LastOf(pair.Value) > oldest)
                        table.TryRemove(pair.Key, out _);
                }
            }
        }

        private static long LastOf(Queue<long> queue) => queue.Count == 0 ? 0 : queue.ToArray()[queue.Count - 1];
    }
}
