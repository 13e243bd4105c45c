/*
 * Banner data: three texts, a call-to-action label and the Action its button runs. BannerTests
 * expects CTA to be set even when the factory is given null.
 */
using System;

namespace SyleVel.D2CPlatform.Services.Models
{
    public class NotificationModel
    {
        public string Title { get; set; }
        public string Sentence { get; set; }
        public string Summary { get; set; }
        public string CTATitle { get; set; }
        public Action CTA { get; set; }
    }
}
