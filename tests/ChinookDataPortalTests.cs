/*
 * Checks the Chinook data layer directly and the built web service end to end. The entity tests
 * save an album through one ChinookEntities context, read it back through a fresh one, and check
 * that a null title is refused. The service tests start the program under mono on a port given by
 * each test, read album titles from its XML answers, then kill it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace ChinookDataPortal.Tests
{
    public class ChinookEntitiesTests
    {
        [Fact]
        public void AddedAlbumIsReadBackThroughNewContext()
        {
            using (ChinookEntities myEntities = new ChinookEntities())
            {
                myEntities.AddToAlbums(Album.CreateAlbum(6, "Jagged Little Pill", 4));
                // SaveChanges returns the count of entries written, so 1 means only the one album
                // insert reached the store.
                Assert.Equal(1, myEntities.SaveChanges());
            }
            using (ChinookEntities myEntities = new ChinookEntities())
            {
                // ToList runs a plain query over all albums and Single then filters in memory,
                // failing if AlbumId 6 appears zero times or more than once.
                Album album = myEntities.Albums.ToList().Single(albm => albm.AlbumId == 6);
                Assert.Equal("Jagged Little Pill", album.Title);
                Assert.Equal(4, album.ArtistId);
            }
        }

        [Fact]
        public void NullTitleIsRefused()
        {
            Assert.Throws<ConstraintException>(() => Album.CreateAlbum(7, null, 1));
        }
    }

    public class EntitiesTests
    {
        private static List<string>[] GetTitles(int port, params string[] paths)
        {
            string baseAddress = "http://127.0.0.1:" + port + "/";
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/bin/ChinookDataPortal.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + baseAddress);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                try
                {
                    // Blocks until the program prints its first line, which comes after a host has
                    // opened, so no request goes out before the server listens.
                    Assert.StartsWith("Listening on", process.StandardOutput.ReadLine());
                    WebClient client = new WebClient();
                    // Paths are fetched in order from the same server; every element named Title
                    // at any depth counts, matched by local name so its XML namespace is ignored.
                    return paths.Select(path => XDocument.Parse(client.DownloadString(baseAddress + "Entities/Albums/" + path))
                        .Descendants().Where(element => element.Name.LocalName == "Title").Select(element => element.Value).ToList()).ToArray();
                }
                finally
                {
                    // Killing in finally stops the server even when an assertion or a download
                    // fails.
                    process.Kill();
                }
            }
        }

        [Fact]
        public void AllListsEveryAlbumByTitle()
        {
            string[] titles = { "Balls to the Wall", "Big Ones", "For Those About To Rock We Salute You", "Let There Be Rock", "Restless and Wild" };
            Assert.Equal(titles, GetTitles(18081, "All")[0]);
        }

        [Fact]
        public void FirstLetterIgnoresCaseAndMayMatchNothing()
        {
            List<string>[] answers = GetTitles(18082, "b", "zz");
            Assert.Equal(new[] { "Balls to the Wall", "Big Ones" }, answers[0]);
            Assert.Empty(answers[1]);
        }
    }
}
