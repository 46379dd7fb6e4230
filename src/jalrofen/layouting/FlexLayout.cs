namespace jalrofen.layouting {
    /// <summary>Flexible-box layout: what a child asks of its row.</summary>
    static class FlexLayout {
        /// <summary>A child's base size along the row, and its padding and margin.</summary>
        public record Child(common_unit.number basis, common_unit.padding padding, common_unit.padding margin);
    }
}
