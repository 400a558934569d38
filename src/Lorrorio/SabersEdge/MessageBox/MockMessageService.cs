/*
 * Implements the message service with generated data. The two fetch calls wait one second in a
 * coroutine, then call back with ten generated messages or ten friends. Claim, read and delete
 * report success at once with the same message that was passed in. Every callback reports
 * ServiceResult.Success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox {
    public class MockMessageService : IMessageService {


        public MockMessageService() {
        }

        /// <summary>
        /// The coroutine is wrapped in a Task, so the callback fires after the one-second wait
        /// rather than during this call.
        /// </summary>
        void IMessageService.GetUserMessages( Action<ServiceResult,IEnumerable<Message>> onComplete) {
            new Task(GetMockMessages(onComplete), true);
        }

        /// <summary>
        /// Calls back synchronously with the same Message, so the caller's callback runs before
        /// this method returns.
        /// </summary>
        void IMessageService.ClaimMessageGift( Message message, Action<ServiceResult,Message> onComplete) {
            onComplete(ServiceResult.Success, message);
        }

        void IMessageService.ReadMessage( Message message, Action<ServiceResult,Message> onComplete) {
            onComplete(ServiceResult.Success, message);
        }

        void IMessageService.DeleteMessage( Message message, Action<ServiceResult,Message> onComplete) {
            onComplete(ServiceResult.Success, message);
        }

        void IMessageService.GetFriends( Action<ServiceResult,IEnumerable<Friend>> onComplete) {
            new Task(GetMockFriends(onComplete), true);
        }

        IEnumerator GetMockMessages( Action<ServiceResult,IEnumerable<Message>> onComplete) {
            yield return new WaitForSeconds(1f);
            onComplete(ServiceResult.Success, MockMessages);
        }

        IEnumerator GetMockFriends( Action<ServiceResult,IEnumerable<Friend>> onComplete) {
            yield return new WaitForSeconds(1f);
            onComplete(ServiceResult.Success, MockFriends);
        }

        /// <summary>
        /// An iterator, so messages are rebuilt, with a new Random, each time the sequence is
        /// enumerated. Types are picked at random from all MessageType values. Dates use the "o"
        /// round-trip format; for i = 3, the sender id is 3 and expiry is 30 hours after now.
        /// </summary>
        private IEnumerable<Message> MockMessages {
            get {
                var values = Enum.GetValues(typeof(MessageType));
                var random = new System.Random();
                for (var i = 0; i < 10; i++) {
                    var message = new Message() {
                        Type = (MessageType)values.GetValue(random.Next(values.Length)),
                        SenderId = i,
                        ReceiverId = 0,
                        ReceptionDateIso = DateTime.UtcNow.ToString("o"),
                        ExpirationDateIso = DateTime.UtcNow.AddHours(10 * i).ToString("o"),
                        TitleLocalizationMap = new Dictionary<string, string> {
                            { "EN-US", string.Format("This is title #{0}", i) },
                            { "FR-FR", string.Format("Ceci est titre #{0}", i) },
                        },
                        MessageLocalizationMap = new Dictionary<string, string> {
                            { "EN-US", string.Format("This is description #{0}", i) },
                            { "FR-FR", string.Format("Ceci est description #{0}", i) },
                        },
                        SmallIconUrl = "http://marketingland.com/wp-content/ml-loads/2012/09/amazon-icon.png",
                        LargeIconUrl = "http://marketingland.com/wp-content/ml-loads/2012/09/amazon-icon.png",
                    };
                    yield return message;
                }
            }
        }

        /// <summary>
        /// Yields ten identical friends with the same name and portrait address and assigns no Id,
        /// so every entry keeps Friend's default Id.
        /// </summary>
        private IEnumerable<Friend> MockFriends {
            get {
                for (var i = 0; i < 10; i++) {
                    yield return new Friend() {
                        FullName = "Thisisa Friend",
                        PortraitUrl = "https://portraits.example/friend/photo.jpg",
                    };
                }
            }
        }
    }
}
