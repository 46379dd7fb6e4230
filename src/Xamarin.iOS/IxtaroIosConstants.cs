/*
 * Holds the uniform type identifier string for deflection file archives.
 */
namespace ixtaro.ixtaro.ios {
	static class IxtaroIosConstants {
		const string DEFLECTION_PACKAGE_UTI = "com.ixtaro.deflection.file-archive";
	}
}
