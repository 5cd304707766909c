/*
 * Runs a flame on a repeating timer. Start hides the flame and celebration particles, then shows
 * the flame after a random delay. When DesactivarFuego is started as a coroutine, it waits five
 * seconds, hides the flame, plays the particles and two sounds, and schedules particle shutdown
 * and the flame's return.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class Fuego : MonoBehaviour
{
    private AudioSource efecto_sonido_aplauso;

    private AudioSource efecto_sonido_pito;

    private bool desactivando_fuego;

    public GameObject llama;

    public ParticleSystem[] array_particulas_felicidad_1;

    public virtual GameObject GetLlama()
    {
        return llama;
    }

    public virtual bool GetDesactivandoFuego()
    {
        return desactivando_fuego;
    }

    public virtual void Start()
    {
        // If either named object is missing from the scene, the lookup here throws.
        efecto_sonido_aplauso = (AudioSource)GameObject.Find("SonidoHappy").GetComponent(typeof(AudioSource));
        efecto_sonido_pito = (AudioSource)GameObject.Find("SonidoPito").GetComponent(typeof(AudioSource));
        StartCoroutine(DesactivarParticulas(0f));
        llama.SetActive(false);
        // The integer overload of Random.Range excludes the maximum, so the delay is a whole
        // number from 20 to 99 seconds.
        StartCoroutine(ReactivarFuego(Random.Range(20, 100)));
    }

    public virtual IEnumerator DesactivarFuego()
    {
        // Stays true only through the five-second wait, which is readable through
        // GetDesactivandoFuego.
        desactivando_fuego = true;
        yield return new WaitForSeconds(5f);
        llama.SetActive(false);
        ActivarParticulasFelicidad_1();
        efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
        efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
        StartCoroutine(DesactivarParticulas(2f));
        // Gives a whole-number delay from 40 to 79 seconds.
        StartCoroutine(ReactivarFuego(Random.Range(40, 80)));
        desactivando_fuego = false;
    }

    public virtual IEnumerator ReactivarFuego(float t)
    {
        yield return new WaitForSeconds(t);
        llama.SetActive(true);
    }

    public virtual void ActivarParticulasFelicidad_1()
    {
        for (int a = 0; a < array_particulas_felicidad_1.Length; a++)
            array_particulas_felicidad_1[a].enableEmission = true;
    }

    public virtual IEnumerator DesactivarParticulas(float t)
    {
        yield return new WaitForSeconds(t);
        for (int i = 0; i < array_particulas_felicidad_1.Length; i++)
            array_particulas_felicidad_1[i].enableEmission = false;
    }
}
