/*
 * Checks the session event provider against a fake source that is both the connection point
 * container and its one connection point. The constructor reads the provider type from the event
 * interface's ComEventInterfaceAttribute and creates it over the fake. Each test then adds and
 * removes handlers, calls the recorded sinks as the COM source would, and checks which handlers
 * ran, which sinks stay advised and how often the point was looked up. Warning 618 is turned off
 * for the obsolete UCOM interfaces.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using MiraTor;
using Xunit;

#pragma warning disable 618
namespace Tests
{
	/// <summary>
	/// A session object's connection point container with its one connection point, recording
	/// what the event provider asks of it.
	/// </summary>
	class SessionPoints : UCOMIConnectionPointContainer, UCOMIConnectionPoint
	{
		public int Lookups;
		public Dictionary<int, _IOhioSessionEvents> Sinks = new Dictionary<int, _IOhioSessionEvents>();
		int nextCookie;

		public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
		{
			Assert.Equal(typeof(_IOhioSessionEvents).GUID, riid);
			Lookups++;
			ppCP = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			// Cookies start at 1 and are never reused, so a stale cookie cannot match a later
			// sink.
			pdwCookie = ++nextCookie;
			Sinks.Add(pdwCookie, (_IOhioSessionEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			// Fails the test when the provider unadvises a cookie it was not given or one already
			// removed.
			Assert.True(Sinks.Remove(dwCookie));
		}

		public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
		public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
		public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
		public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotSupportedException(); }
	}

	public class SessionEventsTests
	{
		SessionPoints session = new SessionPoints();
		_IOhioSessionEvents_Event events;

		public SessionEventsTests()
		{
			// The runtime creates the provider that the event interface names, handing it the session.
			var attribute = typeof(_IOhioSessionEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
			Assert.Equal(typeof(_IOhioSessionEvents), attribute.SourceInterface);
			events = (_IOhioSessionEvents_Event)Activator.CreateInstance(attribute.EventProvider, session);
		}

		[Fact]
		public void EachHandlerGetsItsOwnSinkThatCallsItUntilDisposed()
		{
			var screens = new List<string>();
			int oia = 0, macros = 0;
			events.OnScreenChanged += (u, s, e) => screens.Add((int)u + ":" + s + "-" + e);
			events.OnOIAChanged += () => oia++;
			events.OnMacroFinished += l => macros += l;
			// There were three adds but only one lookup, because the point is found on the first
			// add and kept, while each handler still gets its own sink.
			Assert.Equal(1, session.Lookups);
			Assert.Equal(3, session.Sinks.Count);

			foreach (var sink in session.Sinks.Values)
			{
				sink.OnScreenChanged((OHIO_UPDATE)2, 80, 159);
				sink.OnOIAChanged();
				sink.OnMacroFinished(7);
				sink.OnMacroAID();
			}
			// Every sink receives every call, yet each forwards only its own event, so the screen
			// handler ran once and OnMacroAID, which has no handler, did nothing.
			Assert.Equal(new[] { "2:80-159" }, screens);
			Assert.Equal(1, oia);
			Assert.Equal(7, macros);

			((IDisposable)events).Dispose();
			Assert.Empty(session.Sinks);
		}

		[Fact]
		public void RemovingAHandlerUnadvisesOnlyItsSinkAndTheLastLetsGoOfThePoint()
		{
			int first = 0, second = 0;
			_IOhioSessionEvents_OnSessionChangedEventHandler one = s => first++, two = s => second++;
			// removing a handler that was never added does nothing
			events.OnMacroAID -= () => { };
			events.OnMacroFinished -= l => { };
			events.OnOIAChanged -= () => { };
			events.OnScreenChanged -= (u, s, e) => { };
			events.OnSessionChanged -= one;
			events.OnSessionChanged += one;
			events.OnSessionChanged += two;
			events.OnSessionChanged -= one;
			var remaining = Assert.Single(session.Sinks.Values);
			remaining.OnSessionChanged((OHIO_STATE)1);
			Assert.Equal(0, first);
			Assert.Equal(1, second);

			events.OnSessionChanged -= two;
			Assert.Empty(session.Sinks);
			events.OnSessionChanged -= two;
			events.OnMacroAID += () => { };
			// There are two lookups: none for removing handlers that were never added, one at the
			// first add, and one more because the last removal let go of the point.
			Assert.Equal(2, session.Lookups);
			Assert.Single(session.Sinks);
		}
	}
}
