using UnityEngine;

public class PowerUpRot_CL : MonoBehaviour
{
    public Transform MustacheRing;
    public Transform QuestionMark;
    public float SpinSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        MustacheRing.Rotate(0f, SpinSpeed * Time.deltaTime, 0f);
        QuestionMark.Rotate(0f, SpinSpeed * Time.deltaTime, 0f);
    }
}
