/*
 * Serves album lists over HTTP GET: each call opens its own ChinookEntities context, queries
 * Albums ordered by title, copies the rows into a list with ToList and disposes the context before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace ChinookDataPortal
{
    [ServiceContract]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Entities
    {
        [OperationContract]
        [WebGet(UriTemplate = "Albums/All")]
        public List<Album> GetAlbums()
        {
            List<Album> myAlbums = null;
            // ToList runs inside the using block because the query is deferred; enumerating it
            // after disposal would fail.
            using (ChinookEntities myEntities = new ChinookEntities())
            {
                myAlbums = (from albm in myEntities.Albums
                            orderby albm.Title
                            select albm).ToList();
            }

            return myAlbums;
        }

        [OperationContract]
        [WebGet(UriTemplate = "Albums/{firstLetter}")]
        public List<Album> GetAlbumsByFirstLetter(String firstLetter)
        {
            List<Album> myAlbums = null;
            using (ChinookEntities myEntities = new ChinookEntities())
            {
                // Both sides are lowercased so the prefix match ignores case; firstLetter "b"
                // matches "Blue Moods", and a longer prefix also works.
                myAlbums = (from albm in myEntities.Albums
                            where albm.Title.ToLower().StartsWith(firstLetter.ToLower())
                            orderby albm.Title
                            select albm).ToList();
            }

            return myAlbums;
        }
    }
}
