using UnityEngine;
using Xunit;

public class SmallScriptTests : SceneTest
{
    [Fact]
    public void BulletIsGoneFiveSecondsAfterItStarts()
    {
        GameObject bullet = Add<bulletdestroy>("bullet").gameObject;
        Loop.Run(4.9f);
        Assert.True(bullet.isInScene);
        Loop.Run(0.2f);
        Assert.False(bullet.isInScene);
    }

    [Fact]
    public void DestroyMessageRemovesThePieceAndItsChildren()
    {
        GameObject piece = Add<destroyscript>("piece").gameObject;
        GameObject exit = new GameObject("exit");
        exit.transform.parent = piece.transform;
        Loop.Step(0.02f);
        piece.SendMessage("Destroy");
        Loop.Step(0.02f);
        Assert.False(piece.isInScene);
        Assert.Null(GameObject.Find("exit"));
    }

    [Fact]
    public void MissileAudioPlaysClipT1()
    {
        missile m = Add<missile>("missile");
        m.t1 = new AudioClip();
        AudioSource source = m.gameObject.AddComponent<AudioSource>();
        m.gameObject.SendMessage("MissileAudio");
        Assert.Same(m.t1, source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void RotatorsTurnAtTheirRates()
    {
        Transform ed = Add<rotateed>("ed").transform;
        Transform shieldRing = Add<rotateshield>("ring").transform;
        Transform cam = Add<stratingcamera>("cam").transform;
        cam.position = new Vector3(10, 0, 0);
        Loop.Run(1);
        Assert.Equal(90, ed.localEulerAngles.z, 1);
        Assert.Equal(90, shieldRing.localEulerAngles.y, 1);
        Assert.Equal(10 * (float)Math.Cos(Math.PI / 9), cam.position.x, 2);
        Assert.Equal(10 * (float)Math.Sin(Math.PI / 9), cam.position.y, 2);
        Assert.Equal(20, cam.eulerAngles.z, 1);
    }

    [Fact]
    public void TextureScrollsWithTimeUntilCheck()
    {
        texturescroll scroll = Add<texturescroll>("water");
        Material material = new Material { mainTexture = new Texture() };
        scroll.gameObject.AddComponent<Renderer>().material = material;
        Loop.Run(2);
        Assert.Equal(1.0f, material.mainTextureOffset.x, 3);
        Assert.Equal(TextureWrapMode.Repeat, material.mainTexture.wrapMode);
        scroll.gameObject.SendMessage("Check");
        Loop.Step(0.02f);
        Assert.Equal(0, material.mainTextureOffset.x);
    }

    [Fact]
    public void TiltHintHidesThreeSecondsAfterShownWithItsTextureOn()
    {
        GameObject hint = Add<tilt>("tilt").gameObject;
        GUITexture texture = hint.AddComponent<GUITexture>();
        texture.enabled = false;
        Loop.Run(2.9f);
        Assert.True(hint.active);
        Loop.Run(0.2f);
        Assert.False(hint.active);
        Assert.True(texture.enabled);
    }
}
