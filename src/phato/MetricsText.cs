using jalrofen.app.text.format;

namespace jalrofen.core.app.text {
}
