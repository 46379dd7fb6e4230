namespace ixtaro.drawing.structuredtext {
	internal interface StructuredText {
	}
}
