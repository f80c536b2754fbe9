using UnityEngine;

/// <summary>
/// Billing is not part of this build, so no purchase has succeeded and ads show.
/// </summary>
public class purchase_succeeded : MonoBehaviour
{
    public static bool should_show_ads = true;
}
