/*
 * Checks a new AppSession's starting values and what SetData changes. It also checks that
 * NlbuysellComUser reads a nested snake_case JSON reply.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SessionStartsWithDefaultsAndSetDataSwapsListsInUtc()
        {
            var cfg = new AppSettings();
            var session = new AppSession("c", "n", cfg);
            Assert.Equal(("c", "n", "", "", ""), (session.Code, session.Name, session.LastProcess, session.SearchKeyword, session.Category));
            // Starting counts: TargetLimit 10, Page and ScrollKe 1, and the insert, update and
            // ignore tallies 0.
            Assert.Equal((10, 1, 1, 0, 0, 0), (session.TargetLimit, session.Page, session.ScrollKe, session.JmlInsert, session.JmlUpdate, session.JmlIgnored));
            Assert.Same(cfg, session.Cfg);
            Assert.Empty(session.Targets);
            Assert.Empty(session.ListIdsStr);
            Assert.Equal(DateTimeKind.Utc, session.LastUpdate.Kind);

            var results = new List<Lead> { new Lead() };
            var logs = new List<Log>();
            var before = DateTime.UtcNow;
            // SetData must keep the very lists it is given and stamp LastUpdate with the current
            // UTC time.
            session.SetData(results, logs);
            Assert.Same(results, session.Results);
            Assert.Same(logs, session.Logs);
            Assert.InRange(session.LastUpdate, before, DateTime.UtcNow);
        }

        [Fact]
        public void UserResponseDeserialises()
        {
            // Two empty objects in images must still give an array of length 2, and an empty
            // showroom_address must give a non-null object.
            var json = "{\"data\": {\"id\": 7, \"name\": \"Jan\", \"phone\": \"0612345678\", \"has_phone\": true,"
                + " \"images\": [{}, {}], \"showroom_address\": {}}}";
            var user = JsonConvert.DeserializeObject<NlbuysellComUser>(json);
            Assert.Equal((7, "Jan", "0612345678", true), (user.data.id, user.data.name, user.data.phone, user.data.has_phone));
            Assert.Equal(2, user.data.images.Length);
            Assert.NotNull(user.data.showroom_address);
        }
    }
}
