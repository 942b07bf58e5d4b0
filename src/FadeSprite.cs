using UnityEngine;

/// <summary>
/// The loading screen's cover, held by Loader.m_blackScreenCover. Nothing calls it yet.
/// </summary>
public class FadeSprite : MonoBehaviour
{
}
