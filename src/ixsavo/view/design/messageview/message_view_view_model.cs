namespace ixsavo.view.design.messageview {
    /// <summary>What the message view shows.</summary>
    struct message_view_view_model {
        public string message;
    }
}
