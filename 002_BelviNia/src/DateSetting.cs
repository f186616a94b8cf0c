/*
 * Extension methods that change one part of a Transform's position, rotation or scale, a
 * Rigidbody's velocity, or the alpha of a Text, Image or Material color, keeping the other parts
 * as read. Each reads the current Vector3 or Color, builds a new one with a single field replaced
 * or offset, and assigns the whole value back. Vector3 and Color are structs returned by value
 * from these properties, so a direct field write could not change the object. GameCtrl relies on
 * SetLocalScaleY, SetPositionY and SetEulerAnglesX.
 */
using UnityEngine;
using UnityEngine.UI;
public static class DateSetting
{
    #region Transform

    //Add
    public static void AddLocalPositionY(this Transform transform, float y)
    {
        // Offsets rather than replaces; e.g. a local Y of 2 with y = -0.5 becomes 1.5 while x and
        // z stay as they were.
        Vector3 v = new Vector3(transform.localPosition.x, transform.localPosition.y + y, transform.localPosition.z);
        transform.localPosition = v;
    }

    //Set
    public static void SetLocalPositionX(this Transform transform, float x)
    {
        // The Local variants work in the parent's space, so on a child transform they differ from
        // the world-space Position variants below.
        Vector3 v = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
        transform.localPosition = v;
    }
    public static void SetLocalPositionY(this Transform transform, float y)
    {
        Vector3 v = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
        transform.localPosition = v;
    }
    public static void SetLocalPositionZ(this Transform transform, float z)
    {
        Vector3 v = new Vector3(transform.localPosition.x, transform.localPosition.y, z);
        transform.localPosition = v;
    }

    public static void SetPositionX(this Transform transform, float x)
    {
        // Sets a world-space coordinate; for a parented transform Unity works out the matching
        // local position.
        Vector3 v = new Vector3(x, transform.position.y, transform.position.z);
        transform.position = v;
    }
    public static void SetPositionY(this Transform transform, float y)
    {
        Vector3 v = new Vector3(transform.position.x, y, transform.position.z);
        transform.position = v;
    }
    public static void SetPositionZ(this Transform transform, float z)
    {
        Vector3 v = new Vector3(transform.position.x, transform.position.y, z);
        transform.position = v;
    }

    public static void SetLocalEulerAnglesX(this Transform transform, float x)
    {
        // Euler angles read back from a Transform are Unity's own representation, so the kept y
        // and z may differ in number from what was set earlier (e.g. -90 reads back as 270) while
        // describing the same rotation.
        Vector3 v = new Vector3(x, transform.localEulerAngles.y, transform.localEulerAngles.z);
        transform.localEulerAngles = v;
    }
    public static void SetLocalEulerAnglesY(this Transform transform, float y)
    {
        Vector3 v = new Vector3(transform.localEulerAngles.x, y, transform.localEulerAngles.z);
        transform.localEulerAngles = v;
    }
    public static void SetLocalEulerAnglesZ(this Transform transform, float z)
    {
        Vector3 v = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, z);
        transform.localEulerAngles = v;
    }

    public static void SetEulerAnglesX(this Transform transform, float x)
    {
        // World-space rotation; GameCtrl uses SetEulerAnglesX(90) to lay a combo effect copy flat.
        Vector3 v = new Vector3(x, transform.eulerAngles.y, transform.eulerAngles.z);
        transform.eulerAngles = v;
    }
    public static void SetEulerAnglesY(this Transform transform, float y)
    {
        Vector3 v = new Vector3(transform.eulerAngles.x, y, transform.eulerAngles.z);
        transform.eulerAngles = v;
    }
    public static void SetEulerAnglesZ(this Transform transform, float z)
    {
        Vector3 v = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, z);
        transform.eulerAngles = v;
    }

    public static void SetLocalScaleX(this Transform transform, float x)
    {
        // Scale is set in local space only, relative to the parent's scale.
        Vector3 v = new Vector3(x, transform.localScale.y, transform.localScale.z);
        transform.localScale = v;
    }
    public static void SetLocalScaleY(this Transform transform, float y)
    {
        Vector3 v = new Vector3(transform.localScale.x, y, transform.localScale.z);
        transform.localScale = v;
    }
    public static void SetLocalScaleZ(this Transform transform, float z)
    {
        Vector3 v = new Vector3(transform.localScale.x, transform.localScale.y, z);
        transform.localScale = v;
    }
    #endregion


    #region Rigidbody
    //Set
    public static void SetVelocityX(this Rigidbody rigidbody, float x)
    {
        // Overwrites one axis; e.g. a velocity of (1, 4, 0) with SetVelocityY(0) becomes (1, 0,
        // 0).
        Vector3 v = new Vector3(x, rigidbody.velocity.y, rigidbody.velocity.z);
        rigidbody.velocity = v;
    }
    public static void SetVelocityY(this Rigidbody rigidbody, float y)
    {
        Vector3 v = new Vector3(rigidbody.velocity.x, y, rigidbody.velocity.z);
        rigidbody.velocity = v;
    }
    public static void SetVelocityZ(this Rigidbody rigidbody, float z)
    {
        Vector3 v = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, z);
        rigidbody.velocity = v;
    }
    //Add
    public static void AddVelocityX(this Rigidbody rigidbody, float x)
    {
        // The Add variants offset one axis instead; e.g. an x velocity of 2 with AddVelocityX(-3)
        // becomes -1.
        Vector3 v = new Vector3(rigidbody.velocity.x + x, rigidbody.velocity.y, rigidbody.velocity.z);
        rigidbody.velocity = v;
    }
    public static void AddVelocityY(this Rigidbody rigidbody, float y)
    {
        Vector3 v = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y + y, rigidbody.velocity.z);
        rigidbody.velocity = v;
    }
    public static void AddVelocityZ(this Rigidbody rigidbody, float z)
    {
        Vector3 v = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z + z);
        rigidbody.velocity = v;
    }

    #endregion


    #region Text
    public static void SetTextA(this Text text, float a)
    {
        // Keeps the RGB values and replaces only alpha, where 0 hides the text and 1 makes it
        // opaque.
        Color c = new Color(text.color.r, text.color.g, text.color.b, a);
        text.color = c;
    }
    #endregion

    #region Image
    public static void SetImageA(this Image image, float a)
    {
        // Same alpha-only change as SetTextA, applied to an Image.
        Color c = new Color(image.color.r, image.color.g, image.color.b, a);
        image.color = c;
    }
    #endregion

    #region Material
    public static void SetColorA(this Material material, float a)
    {
        // Goes through Material.color, the material's main color property, so it only has an
        // effect on shaders that define one.
        Color c = new Color(material.color.r, material.color.g, material.color.b, a);
        material.color = c;
    }
    #endregion




}
