/*
 * Shows queued messages one at a time in a Text field, each for 5 seconds, and clears the text
 * when the queue is empty. sng_msg appends to the list, and the reading flag makes sure only one
 * display chain runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.soltaren.spaceships {

    public class console_script : MonoBehaviour {

        public Text debug_console;
        public List<string> msgs = new List<string>();

        private bool reading;

        // Use this for initialization
        void Start() {
            debug_console.text = string.Empty;
        }

        public void sng_msg(string MSG) {

            msgs.Add(MSG);

            if (!reading) {
                Read();
                reading = true;
            }
        }

        void Read() {
            // The head of the queue stays shown until delay_msgs removes it after 5 seconds.
            debug_console.text = msgs[0];
            StartCoroutine(delay_msgs(5));
        }

        IEnumerator delay_msgs(float secs) {

            yield return new WaitForSeconds(secs);

            msgs.RemoveAt(0);
            check_next();
        }

        void check_next() {

            if (msgs.Count == 0) {
                // Clearing reading lets the next sng_msg start the display chain again.
                reading = false;
                debug_console.text = string.Empty;
            }
            else {
                Read();
            }

        }
        // Update is called once per frame
        void Update() {

        }
    }

}
