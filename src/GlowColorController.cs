/*
 * Shows a glow object and spawns a particle burst when a tagged collider enters this trigger, then
 * hides the glows again. All eight glows are switched off together one second after an entry, at
 * once on any exit, and on every frame during the first second after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlowColorController : MonoBehaviour
{
    /// <summary>
    /// Particle prefabs cloned at this object's pose on entry; each colour serves two tags, e.g.
    /// green for both GlowGreen and Green.
    /// </summary>
    public ParticleSystem ptCircleGreen;
    public ParticleSystem ptCircleYellow;
    public ParticleSystem ptCircleRed;
    public ParticleSystem ptCircleBlue;

    /// <summary>
    /// One glow per tag: sr1 to sr4 for the Glow tags, sr5 to sr8 for the plain colour tags.
    /// </summary>
    public GameObject sr1;
    public GameObject sr2;
    public GameObject sr3;
    public GameObject sr4;
    public GameObject sr5;
    public GameObject sr6;
    public GameObject sr7;
    public GameObject sr8;


    /// <summary>
    /// Starting by name lets StopCoroutine with the same string end the loop; until then a glow lit
    /// by a trigger is hidden on the next frame.
    /// </summary>
    IEnumerator Start()
    {
        StartCoroutine("SetActiveGlow", 2f);
        yield return new WaitForSeconds(1f);
        StopCoroutine("SetActiveGlow");

    }
    private void OnTriggerEnter(Collider col)
    {
        // CompareTag matches one tag per object, so only one branch runs per entry.
        if (col.gameObject.CompareTag("GlowGreen"))
        {
            sr1.SetActive(true);
            Instantiate(ptCircleGreen, transform.position, transform.rotation);
            // Each entry starts its own timer, so an earlier pending timer can hide a glow lit
            // less than a second ago.
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("GlowYellow"))
        {
            sr2.SetActive(true);
            Instantiate(ptCircleYellow, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("GlowRed"))
        {
            sr3.SetActive(true);
            Instantiate(ptCircleRed, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("GlowBlue"))
        {
            sr4.SetActive(true);
            Instantiate(ptCircleBlue, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("Green"))
        {
            sr5.SetActive(true);
            Instantiate(ptCircleGreen, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("Yellow"))
        {
            sr6.SetActive(true);
            Instantiate(ptCircleYellow, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("Red"))
        {
            sr7.SetActive(true);
            Instantiate(ptCircleRed, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);
        }
        if (col.gameObject.CompareTag("Blue"))
        {
            sr8.SetActive(true);
            Instantiate(ptCircleBlue, transform.position, transform.rotation);
            StartCoroutine("disableGlow", 1f);

        }
    }


    /// <summary>
    /// Hides all glows whichever collider left, even if another tagged one is still inside.
    /// </summary>
    private void OnTriggerExit(Collider collision)
    {
        sr1.SetActive(false);
        sr2.SetActive(false);
        sr3.SetActive(false);
        sr4.SetActive(false);

        sr5.SetActive(false);
        sr6.SetActive(false);
        sr7.SetActive(false);
        sr8.SetActive(false);
    }


    IEnumerator SetActiveGlow(float waitTime)
    {
        // Runs until Start stops it, hiding everything once per frame.
        while (true)
        {

            sr1.SetActive(false);
            sr2.SetActive(false);
            sr3.SetActive(false);
            sr4.SetActive(false);

            sr5.SetActive(false);
            sr6.SetActive(false);
            sr7.SetActive(false);
            sr8.SetActive(false);
            yield return null;
        }

    }


    IEnumerator disableGlow(float waitTime)
    {

        // Fixed one-second delay, the same for every tag.
        yield return new WaitForSeconds(1f);

        sr1.SetActive(false);
        sr2.SetActive(false);
        sr3.SetActive(false);
        sr4.SetActive(false);

        sr5.SetActive(false);
        sr6.SetActive(false);
        sr7.SetActive(false);
        sr8.SetActive(false);
    }

}
