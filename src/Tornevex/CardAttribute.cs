/*
 * Plain holder of five public double fields with no logic.
 */
using UnityEngine;


namespace Tornevex {
    public class CardAttribute {
        public double hp;
        public double ap;
        public double cr;
        public double ac;
        public double dc;
    }
}
