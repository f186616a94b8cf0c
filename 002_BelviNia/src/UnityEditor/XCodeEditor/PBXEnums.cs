/*
 * Declares two enums for Xcode project editing: system capability kinds, and the base a file path
 * is resolved against.
 */
namespace UnityEditor.XCodeEditor
{
    public enum XCProjectSystemCapabilitiesType
    {

        XCProjectSystemCapabilitiesTypeApplePay,

        XCProjectSystemCapabilitiesTypeApplePush,

        XCProjectSystemCapabilitiesTypeAppleiCloud

    }


    public enum TreeEnum
    {
        ABSOLUTE,
        GROUP,
        BUILT_PRODUCTS_DIR,
        DEVELOPER_DIR,
        SDKROOT,
        SOURCE_ROOT,
    }
}
