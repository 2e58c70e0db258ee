namespace GooglePlayGames {
    using System;

    /// <summary>
    /// Delegate used to report progress towards an achievement.
    /// </summary>
    /// <param name="id">The achievement identifier.</param>
    /// <param name="progress">The progress made.</param>
    /// <param name="callback">Callback to notify whether the report succeeded.</param>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
