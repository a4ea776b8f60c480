using System.Media;

namespace MIVOTO.Shared.Sound
{
    /// <summary>
    /// 시스템 소리 종류
    /// </summary>
    public enum soundType
    {
        Asterisk,
        Exclamation,
        Hand
    }

    /// <summary>
    /// 시스템 소리
    /// </summary>
    public static class SoundManager
    {
        /// <summary>
        /// 종류에 맞는 시스템 소리를 낸다
        /// </summary>
        /// <param name="soundType">소리 종류</param>
        public static void PlaySound(soundType soundType)
        {
            switch (soundType)
            {
                case soundType.Asterisk:
                    SystemSounds.Asterisk.Play();
                    break;
                case soundType.Exclamation:
                    SystemSounds.Exclamation.Play();
                    break;
                default:
                    SystemSounds.Hand.Play();
                    break;
            }
        }
    }
}
