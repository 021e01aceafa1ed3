using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Data transfer object representing the metadata associated with
    /// a snapshot.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// True if the save is open, false otherwise. If the save is open this
        /// implies that the save has already been acquired at least once and
        /// that it can be accessed just by calling Load/Write rather than
        /// OpenSave/Open.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// The filename for the snapshot.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// A user-generated description of the snapshot, undtereminised how or when this field will be
        /// set at the moment.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The url for the image associated with the snapshot, undtereminised how or when this field
        /// will be set at the moment.
        /// </summary>
        string CoverImageURL { get; }

        /// <summary>
        /// The total amount of time played for a given snapshot.
        /// </summary>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// The last time this snapshot was modified.
        /// </summary>
        DateTime LastModifiedTimestamp { get; }
    }
}
