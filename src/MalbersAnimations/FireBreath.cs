namespace MalbersAnimations
{
    using UnityEngine;

    public class FireBreath : MonoBehaviour
    {
        private ParticleSystem.EmissionModule emission;

        private void Start()
        {
            emission = GetComponent<ParticleSystem>().emission;
            emission.rateOverTime = new ParticleSystem.MinMaxCurve(0);
        }

        public void Activate(bool value)
        {
            if (value)
            {
                emission.rateOverTime = new ParticleSystem.MinMaxCurve(500);
            }
            else
            {
                emission.rateOverTime = new ParticleSystem.MinMaxCurve(0);
            }
        }
    }
}
