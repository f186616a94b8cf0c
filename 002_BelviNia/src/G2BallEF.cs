/*
 * Spins its sprite about z at -30 degrees per second and passes the material a _MoveForce value
 * that falls from 0.3 to 0 over one second, restarting at 0.3 each time the object is enabled.
 */
using UnityEngine;

public class G2BallEF : MonoBehaviour
{
    Material _m;
    float _force = 0.3f;
    private void Awake()
    {
        _m = GetComponent<SpriteRenderer>().material;
    }
    private void OnEnable()
    {
        _force = 0.3f;
    }
    void Update ()
    {
        transform.Rotate(new Vector3(0, 0, -30) * Time.deltaTime);
        if (_force > 0)
            _force -= Time.deltaTime * 0.3f;
        else
            _force = 0;
        _m.SetFloat("_MoveForce", _force);
    }
}
