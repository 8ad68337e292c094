/*
 * Serializable record of one particle effect, with its prefab, placement and description text.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples
{
    public string title;
    [TextArea]
    public string description;

    public bool isWeaponEffect;

    public GameObject particleSystemGO;

    public Vector3 particlePosition;
    public Vector3 particleRotation;

}
