// Stand-in for the ad service's setup object ("MironoAdsetupOct2014", "AdsetupVer3.0"): the ad
// service is not rebuilt. The runners broadcast Damage(speed) to it; it keeps and logs the value.
using UnityEngine;

[System.Serializable]
public class adsetup : MonoBehaviour
{
    public float damage;

    public virtual void Damage(float speed)
    {
        damage = speed;
        Debug.Log("ad setup: Damage " + speed);
    }
}
