namespace GooglePlayGames.BasicApi {
    using GooglePlayGames.BasicApi.Multiplayer;

    /**
     * A delegate for messages received when an invitation has been received.
     *
     * @param invitation An instance of an invitation received. This contains a reference
     * to the actual invitation
     * @param shouldAutoAccept Whether or not the client should automatically accept
     * the invitation. This field is deprecated and will always be false.
     */
    public delegate void InvitationReceivedDelegate(
        Invitation invitation, bool shouldAutoAccept);
}
