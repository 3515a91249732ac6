/*
 * Menu decorator that starts, resumes or pauses one audio source shared by every instance through
 * a static field. A pausing decorator does nothing until some decorator has created the source.
 * Others create the source on first use, with looping or one-shot playback, and play it when it is
 * not playing.
 */
using UnityEngine;

public class SoundDecorator : Decorator {
    public bool useLoop=true;
    public SoundManager.Clip clip;
    public bool usePause;
    private static AudioSource audioSource;

    protected override void Job (MenuController mc) {
        if(audioSource==null && usePause) {
            return;
        }
        if(audioSource==null) {
            // The first decorator to create the source decides its clip and whether it loops.
            audioSource=CreateSound();
        }
        if(usePause) {
            audioSource.Pause();
        }else if(!audioSource.isPlaying) {
            audioSource.Play();
        }
    }

    private AudioSource CreateSound () {
        return useLoop ? SoundManager.playLoop(clip) : SoundManager.playOnce(clip);
    }
}
