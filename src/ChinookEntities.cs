using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.EntityClient;
using System.Runtime.Serialization;

namespace ChinookDataPortal
{
    #region Contexts

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class ChinookEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new ChinookEntities object using the connection string found in the 'ChinookEntities' section of the application configuration file.
        /// </summary>
        public ChinookEntities() : base("name=ChinookEntities", "ChinookEntities")
        {
            // Lazy loading stays on for every constructor, so navigation properties added later
            // would load on first access while the context is open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new ChinookEntities object.
        /// </summary>
        public ChinookEntities(string connectionString) : base(connectionString, "ChinookEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Initialize a new ChinookEntities object.
        /// </summary>
        public ChinookEntities(EntityConnection connection) : base(connection, "ChinookEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Album> Albums
        {
            get
            {
                // The set is created once per context and reused, so repeated reads of Albums
                // share one ObjectSet.
                if (this._Albums == null)
                {
                    this._Albums = base.CreateObjectSet<Album>("Albums");
                }
                return this._Albums;
            }
        }
        private ObjectSet<Album> _Albums;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Albums EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAlbums(Album album)
        {
            // "Albums" must match the entity set name used in CreateObjectSet, or the object is
            // not attached to that set.
            base.AddObject("Albums", album);
        }

        #endregion
    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="ChinookModel", Name="Album")]
    [DataContract(IsReference=true)]
    public class Album : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new Album object.
        /// </summary>
        /// <param name="albumId">Initial value of the AlbumId property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="artistId">Initial value of the ArtistId property.</param>
        public static Album CreateAlbum(int albumId, string title, int artistId)
        {
            // The factory sets only the three non-nullable properties, so an album built here has
            // every required column filled.
            Album album = new Album();
            album.AlbumId = albumId;
            album.Title = title;
            album.ArtistId = artistId;
            return album;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int AlbumId
        {
            get
            {
                return this._AlbumId;
            }
            set
            {
                // Only AlbumId skips unchanged writes, so assigning the same key does not raise
                // change events.
                if (this._AlbumId != value)
                {
                    this.ReportPropertyChanging("AlbumId");
                    // AlbumId is the entity key; it must stay unchanged once the object is
                    // tracked, as the context identifies the album by it.
                    this._AlbumId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("AlbumId");
                }
            }
        }
        private int _AlbumId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                // Title and ArtistId report a change on every assignment, even when the value is
                // the same, which can mark the entity as modified.
                this.ReportPropertyChanging("Title");
                // Passing false marks Title as non-nullable, so a null assignment throws rather
                // than being stored.
                this._Title = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Title");
            }
        }
        private string _Title;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int ArtistId
        {
            get
            {
                return this._ArtistId;
            }
            set
            {
                this.ReportPropertyChanging("ArtistId");
                this._ArtistId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ArtistId");
            }
        }
        private int _ArtistId;

        #endregion
    }

    #endregion
}
